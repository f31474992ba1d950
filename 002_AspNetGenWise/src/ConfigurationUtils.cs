/*
 * Reads a named value from the application settings and returns it, throwing when the key argument
 * is null or empty or when the setting is missing or blank.
 */
using System;
using System.Linq;

namespace AspNet_GenWise
{
    public class ConfigurationUtils
    {
        /// <summary>
        /// Reads a required option from the application settings.
        /// </summary> 
        //pWebConfigID, => <add key="NewDiary_specialDate_31-12-2007" value="31-12-2007"/>
        public static string ReadOption(string pWebConfigID)
        {
            if (string.IsNullOrEmpty(pWebConfigID))
                throw new ArgumentNullException("pWebConfigID");

            string expDate;
            expDate = System.Configuration.ConfigurationSettings.AppSettings[pWebConfigID];
            // A key that is present but has an empty value fails the same way as an absent key.
            if (string.IsNullOrEmpty(expDate))
                throw new Exception("The Configuration Entry [" + pWebConfigID + "] is missing , please review Web.Config");
            return expDate;

          
        }

      


    }
}
