/// <summary>
/// This class will emit a beep
/// Associate with Framework supplied Namespaces 
/// </summary>
namespace NorteBex
{
    /// <summary>
    /// Plays the system message beep through the native MessageBeep export in coredll.dll.
    /// </summary>
    public class Beep
    {
        /// <summary>
        /// This is the external unmanaged function that
        /// is being eported by a counterpart Dynamic Link Library or .dll for short.
        /// The name of the Dynamic Link library is Coredll.DLL.
        /// A Dynamic Link library is a common method for exporting subroutines or the like.
        /// The technical term is tht the function is being marshalled. Marshalling and RPC proxy
        /// are some common terms. Dll's are very common in Windows.
        /// 
        /// </summary>
        /// <param name="code"></param>
        [System.Runtime.InteropServices.DllImport("CoreDll.dll", EntryPoint = "MessageBeep")]
        public static extern void MessageBeep(int code);

        /// <summary>
        /// This is our public method that calls the unmanaged function MessageBeep in Coredll.dll
        /// </summary>
        public static void MessageBeep()
        {
            //MessageBeep is a WM function where -1 is a standard beep, or the standard sound of the device when an action is sucessful.
            Beep.MessageBeep(-1);
        }

        //ctor
        public Beep()
        {
        }

    }
}
;
