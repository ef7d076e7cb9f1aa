using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace DesktopApp
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "10.0.0.0")]
    internal class StartupApplication : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
    {
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        [System.STAThreadAttribute()]
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        [DebuggerHidden]
        internal static void Main(string[] args)
        {
            global::System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase.UseCompatibleTextRendering);
            AppRunner.Run(args);
        }

        [DebuggerStepThrough()]
        public StartupApplication() : 
                base(global::Microsoft.VisualBasic.ApplicationServices.AuthenticationMode.Windows)
        {
            IsSingleInstance = false;
            EnableVisualStyles = true;
            SaveMySettingsOnExit = true;
            ShutdownStyle = global::Microsoft.VisualBasic.ApplicationServices.ShutdownMode.AfterMainFormCloses;
        }

        [System.Diagnostics.DebuggerStepThrough()]
        protected override void OnCreateMainForm()
        {
            MainForm = (global::System.Windows.Forms.Form)CellFormatter.CreateMainForm();
        }
    }
}
