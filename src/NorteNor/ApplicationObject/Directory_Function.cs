using System.Collections.Generic;
using System.IO;

namespace NorteNor.ApplicationObject
{
    /// <summary>
    /// Functions on directories.
    /// </summary>
    class Directory_Function
    {
        /// <summary>
        /// Adds every sub-directory of a directory, at every depth, to the list.
        /// </summary>
        /// <param name="theRep">The directory.</param>
        /// <param name="theLstRep">The list that receives the directories.</param>
        /// <param name="theWithRep">True adds the directory itself too.</param>
        public static void getAllDirectories(string theRep, ref List<string> theLstRep, bool theWithRep)
        {
            if (theWithRep)
            {
                theLstRep.Add(theRep);
            }

            foreach (string directory in Directory.GetDirectories(theRep))
            {
                getAllDirectories(directory, ref theLstRep, true);
            }
        }
    }
}
