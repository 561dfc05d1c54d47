/*
 * UI and shell helpers: running an action on an element's dispatcher thread, and launching a file
 * through the shell.
 */
namespace XFoundation.Gui
{
    public static class SystemHelper
    {
        /// <summary>
        /// Runs the action directly when already on the dispatcher's thread; from any other thread,
        /// Invoke blocks until the action has run there.
        /// </summary>
        public static void InvokeAction(this System.Windows.UIElement uiElement, System.Action action)
        {
            if (uiElement.Dispatcher.CheckAccess())
            {
                action.Invoke();
            }
            else
            {
                uiElement.Dispatcher.Invoke(action);
            }
        }
        /// <summary>
        /// Returns false when launching throws, for example when the user declines the elevation
        /// prompt raised by the runas verb, or when Process.Start gives no process. With waitExit
        /// set, it blocks until the program exits.
        /// </summary>
        public static bool Start(string filename, bool admin = false, bool waitExit = false)
        {
            try
            {
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(filename) {
                    UseShellExecute = true
                };
                if (admin)
                {
                    startInfo.Verb = "runas";
                }
                using System.Diagnostics.Process process = System.Diagnostics.Process.Start(startInfo);
                if (process is not null)
                {
                    if (waitExit)
                    {
                        process.WaitForExit();
                    }
                    return true;
                }
                return false;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}
