/*
 * Concrete mediator over IMediatorContext that adds IMediator and IMediatorRegistry to the generic
 * base. It can be built empty or with separate invoker and broadcast containers handed to the
 * base.
 */
using Evolution.Platform.Core.IoC.Funq;



namespace Evolution.Platform.Mediator
{
	// ------                                     COMMENTS                                     ------
		public
	 // --------------------------------------------------------------
	 class Mediator : Mediator<IMediatorContext>, IMediator, IMediatorRegistry
	 // --------------------------------------------------------------
	 {
		public
		 // ---
		 Mediator()
		 // ---
		 {
		 }

		public
		 // ---
		 Mediator(Container invokers, Container broadcast) : 
		 base(invokers, broadcast)
		 // ---
		 {
		 }
	          
	 }
}
