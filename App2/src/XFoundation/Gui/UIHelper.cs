/*
 * Runs an action for a WPF element: directly on its dispatcher thread, otherwise through a
 * blocking Dispatcher.Invoke.
 */
using System.Windows;
using System.Windows.Threading;

namespace XFoundation.Gui {

    public static class UiHelper {

        public static void InvokeAction (this UIElement uiElement, Action action) {
            if (uiElement.Dispatcher.CheckAccess ()) action ();
            else uiElement.Dispatcher.Invoke (action);
        }

    }

}
