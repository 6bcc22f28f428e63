using System.Windows.Forms;

namespace M4
{
    /// <summary>
    /// Genetic Programming Context which holds all neccessary info to save and load a GP Entity from Disk
    /// </summary>
    [System.Serializable]
    public class GeneticProgrammingContext
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public GeneticProgrammingContext()
        {
        }
    }
}
