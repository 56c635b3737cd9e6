/*
 * A window hosted in the shell: set up asynchronously with its shell, id and input, able to take
 * new input later, and notified when closed.
 */
using System.Threading.Tasks;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public interface IWindow
    {
        MainActivity MainActivity { get; }
        WindowsViewLayout Shell { get; }
        string WindowViewId { get; }
        Task InitializeWindowAsync(WindowsViewLayout Shell, string windowId, object input);
        Task UpdateWindowInputAsync(object input);
        void OnViewClosed();
    }
}
