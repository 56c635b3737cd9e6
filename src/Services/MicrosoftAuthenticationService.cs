/*
 * Stores the main activity passed to its constructor in a private field and has no other behavior.
 */
namespace Com.TalmeRex.Launcher.WinX.Services
{
    public class MicrosoftAuthenticationService
    {
        private MainActivity mainActivity;
        
        public MicrosoftAuthenticationService(MainActivity mainActivity)
        {
            this.mainActivity = mainActivity;
        }
    }
}
