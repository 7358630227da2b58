
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// This is an interface for reading data from external mass list files.
    /// </summary>
    public interface IMassListReader
    {
        /// <summary>
        /// When multiple-masslist be requeried, default a maslist to be opened.
        /// </summary>
        string DefaultMasslistFile
        {
            // Mass list opened when the file holds several and no name is given.
            get;
            set;
        }

        /// <summary>
        /// Open specified mass list file
        /// </summary>
        /// <param name="fileFullPath">The path expression of the specified mass list file</param>
        /// <returns>true indicates succeeded, false otherwise</returns>
        bool OpenMassListFile(string fileFullPath);

        /// <summary>
        /// Get all the masslist names in the opened mass list file
        /// </summary>
        /// <returns>The masslist names string array</returns>
        string[] GetMassListNames();

        /// <summary>
        /// Get the masses of the specified masslist (ID or name).
        /// </summary>
        /// <param name="massListName">Specified masslist name</param>
        /// <returns>The array of masses obtained from the masslist</returns>
        double[] GetMasses(string massListName);

    }//end of interface IMassListReader

}//end of namespace
