using System.Configuration;

namespace Evmeria.Orpheus.Regulator.SourceManager.Controller
{
    class Program
    {
        /// <summary>
        /// Creates the controller of the ControllerName and SourceID app settings and runs it once.
        /// </summary>
        /// <param name="args"></param>
        static void Main(string[] args)
        {
            SourceManagerController controller = new SourceManagerController(ConfigurationManager.AppSettings["ControllerName"], int.Parse(ConfigurationManager.AppSettings["SourceID"]));
            controller.StartController();
        }
    }
}
