/*
 * Stores execution profiles through the base template manager's load and save, using the given
 * file.
 */
namespace M4.Trading.Base.TemplatesManagement
{
    public class ExecutionProfileManager : TemplatesManager<IxreTia.AutoTrading.ExecutionProfile>
    {
        public ExecutionProfileManager(IFileManager fileManager) : base(fileManager)
        {
        }
    }
}
