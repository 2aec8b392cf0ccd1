// Small working replacement for Boo.Lang.Runtime, which no registry serves: the runtime
// helper that the scripts call.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Converts a boxed number of any type, as the stack of stroke ends holds floats.
        public static int UnboxInt32(object value) => Convert.ToInt32(value);
    }
}
