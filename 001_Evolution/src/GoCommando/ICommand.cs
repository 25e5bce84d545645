/*
 * Runnable commands, plus a factory that creates them by Type and releases them.
 */
namespace GoCommando
{
    public interface ICommand
    {
        void Run();
    }

    public interface ICommandFactory
    {
        ICommand Create(System.Type commandType);
        void Release(ICommand command);
    }
}
