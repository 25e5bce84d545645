/*
 * Maps one source value to a result type.
 */
namespace JalveTix.Mapper
{
    public interface IMapper<TSource, TResult>
    {
        TResult MapTo(TSource query);
    }
}
