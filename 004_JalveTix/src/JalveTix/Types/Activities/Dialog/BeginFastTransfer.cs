
/*
 * An empty marker type that holds no data and takes no arguments.
 */
namespace JalveTix.Types.Activities.Dialog
{
    public class BeginFastTransfer
    {
        public BeginFastTransfer()
        {
        }
    }
}
