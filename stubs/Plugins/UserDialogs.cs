// Stand-in for Acr.UserDialogs (not served here): a toast is shown as a "[toast] ..." line.
using System;

namespace Acr.UserDialogs
{
    public class UserDialogs
    {
        public static UserDialogs Instance { get; } = new UserDialogs();

        public void Toast(string message)
        {
            Console.WriteLine("[toast] " + message);
        }
    }
}
