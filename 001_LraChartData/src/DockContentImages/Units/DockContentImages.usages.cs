/*
 * Forces the runtime to run the static initializers of the listed Delphi, VCL and project types in
 * the listed order the first time this class is touched. It then calls its own initialization
 * hook. It also holds one form reference that any code in the assembly can reach.
 */
namespace DockContentImages.Units {
    public sealed class DockContentImages {
        /// <summary>
        /// Nothing in this class assigns it, so it stays null unless code elsewhere in the assembly
        /// stores a form in it.
        /// </summary>
        internal static TDockContentImagesForm m_DockContentImagesFormInstance;
        static DockContentImages() {
            // Asking for this class's own initializer while it is already running on the same
            // thread returns at once, so this line cannot recurse.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DockContentImages).TypeHandle);
            // RunClassConstructor does nothing for a type whose initializer has already run, so a
            // type listed by many classes is set up only once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(VCLWinFormsWorkarounds.Units.VCLWinFormsWorkarounds).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DockContentWrapper.Units.DockContentWrapper).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PCLoggerFactory.Units.PCLoggerFactory).TypeHandle);
            // Runs last, after every dependency above has been initialized.
            InitializeUnit();
        }
        public static void InitializeUnit() {
        }
    }
}
