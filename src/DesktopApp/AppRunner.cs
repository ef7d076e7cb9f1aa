namespace DesktopApp
{
    internal static class AppRunner
    {
        /// <summary>
        /// Runs the application, which creates the main form through OnCreateMainForm.
        /// </summary>
        internal static void Run(string[] args)
        {
            new StartupApplication().Run(args);
        }
    }
}
