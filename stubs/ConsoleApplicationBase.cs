// Stand-in for Microsoft.VisualBasic.ApplicationServices.ConsoleApplicationBase, the base of My.MyApplication,
// which Mono on Linux lacks.
namespace Microsoft.VisualBasic.ApplicationServices
{
    /// <summary>
    /// Empty, unlike the library class with CommandLineArgs.
    /// </summary>
    public class ConsoleApplicationBase
    {
    }
}
