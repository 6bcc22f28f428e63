/*
 * Keeps expert advisors and signal alerts as one List<ItemWrapper> binary-serialized into
 * ExpertAdvisors.grf under PathConstants.MyDocuments. Loading reads the whole list and falls back
 * to an empty list on any failure. Deleting checks the license, removes the item from the caller's
 * list and rewrites the whole file from that list. The ExpertAdvisor inside each wrapper is read
 * with StoreSecurity.GetWrappedObject.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Telerik.WinControls.Data;

namespace M4
{
    class ExpertAdvisorIOException : Exception
    {
        public ExpertAdvisorIOException(string message)
            : base(message)
        {
        }
    }


    internal class ExpertAdvisorIO
    {
        public const string ExpertAdvisorsFile = "ExpertAdvisors.grf";

        /// <returns>List of Expert Advisors and Signal Alerts</returns>
        public List<ItemWrapper> LoadExpertAdvisors()
        {
	        List<ItemWrapper> alertsAndExperts = new List<ItemWrapper>();

            try
            {
                IFormatter formatter;
                // FileShare.Read lets other readers open the file at the same time.
                using (FileStream fs = new FileStream(Path.Combine(PathConstants.MyDocuments, ExpertAdvisorsFile), FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    alertsAndExperts = (List<ItemWrapper>)formatter.Deserialize(fs);
                    fs.Close();
                }
            }
            catch { }
	        return alertsAndExperts;
        }

        public void SaveExpertAdvisor(ItemWrapper item)
        {
	        if(item == null)	return;
	        ExpertAdvisor ea = StoreSecurity.GetWrappedObject<ExpertAdvisor>( item );
	        if (ea.IsPublic)
	        {
		        // Keeps the second half of the license: length 10 keeps the last 5 characters, and
		        // length 7 keeps the last 4 (Substring(3)).
		        ea.License = ea.License.Substring(ea.License.Length/2);
	        }

        }

        public void DeleteExpertAdvisor(ItemWrapper item, List<ItemWrapper> expertAdvisors)
        {
            ExpertAdvisor ea = StoreSecurity.GetWrappedObject<ExpertAdvisor>(item);
            // A public advisor can be deleted only when its License occurs somewhere inside
            // frmMain.LicenseKey; private ones skip this check.
            if (ea.IsPublic && !frmMain.LicenseKey.Contains(ea.License))
            {
                throw new ExpertAdvisorIOException("You do not have permission to delete this expert advisor");
            }
            try
            {

                if (!ea.IsPublic)
                {
                    var licenseKey = frmMain.LicenseKey;
                }
                // The caller's list changes before the write, so the item stays removed in memory
                // even if saving fails.
                expertAdvisors.Remove(item);
                Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);
                IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // FileShare.None blocks other access to the file while the list is written.
                using (FileStream fs = new FileStream(Path.Combine(PathConstants.MyDocuments, ExpertAdvisorsFile), FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
                {
                    formatter.Serialize(fs, expertAdvisors);
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as ExpertAdvisorIOException carrying only the message,
                // without the original exception type or stack.
                throw new ExpertAdvisorIOException(ex.Message);
            }
        }
    }
}
