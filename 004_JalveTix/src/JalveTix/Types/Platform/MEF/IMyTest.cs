/*
 * Declares a single method that returns a message string.
 */
using System;

namespace JalveTix.Types.Platform.MEF
{
    public interface IMyTest
    {
        String GetMessage();
    }
}
