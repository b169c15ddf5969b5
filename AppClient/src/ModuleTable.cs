/*
 * Declares the partial ModuleTable class, whose public parameterless constructor does no
 * initialization.
 */
namespace AppClient
{
    public partial class ModuleTable
    {
        public ModuleTable() 
        {
        }
    }
}
