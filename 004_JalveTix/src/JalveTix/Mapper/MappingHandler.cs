/*
 * Adapts a conversion delegate to IMapper: MapTo calls the function given at construction with its
 * argument and returns the result.
 */
using System;

namespace JalveTix.Mapper
{
    public class MappingHandler<TSource, TResult>: IMapper<TSource, TResult>
    {
        private Func<TSource, TResult> _conversion_function;

        public MappingHandler(Func<TSource, TResult> conversion_function) 
        {
            _conversion_function = conversion_function;
        }

        public TResult MapTo(TSource arg)
        {
            return _conversion_function(arg);
        }
    }
}
