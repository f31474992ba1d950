/*
 * Reads per-code lengths from a web.config.xml file in the requested page's folder and turns them
 * into zero-filled format strings. getLength is the entry point. On first use, or when a
 * NeedsReload flag is set, it loads a Code-to-Length map into ASP.NET application state. It then
 * returns as many zeros as the code's length. Both methods need a live HttpContext.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Web;

namespace DrameMex.MatterConfig
{
    public class WebConfigReader
    {
        /// <summary>
        /// Zero count used for codes absent from the map, so an unknown code yields "0000".
        /// </summary>
        private const int DefaultLength = 4;

        private static int matterFormatLength;
        public static int MatterFormatLength
        {
            get { return WebConfigReader.matterFormatLength; }
            set { WebConfigReader.matterFormatLength = value; }
        }
        private static void loadMatterLength()
        {
            Dictionary<string, int> MatterCodeDictionary = new Dictionary<string, int>();

            // The file sits in the requested page's folder (MapPath(".") has no trailing separator).
            string urlWebConfig = HttpContext.Current.Server.MapPath(".");
            urlWebConfig = System.IO.Path.Combine(urlWebConfig, "web.config.xml");

            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, external entities or DTDs referenced by the file are not fetched
            // during Load.
            xmlDocument.XmlResolver = null;
            try
            {
                xmlDocument.Load(urlWebConfig);
            }
            catch (Exception e)
            {
                throw new Exception(@"Couldn´t load xml: " + urlWebConfig + Environment.NewLine + e.Message);
            }

            try
            {
                // Only the first MatterCodeDictionary element is read; if there is none, the cast
                // yields null and the NullReferenceException surfaces as the navigate error below.
                XmlNodeList MatterConfig = xmlDocument.GetElementsByTagName(@"MatterCodeDictionary");
                XmlNodeList contactNameParticle = ((XmlElement)MatterConfig[0]).GetElementsByTagName(@"Contact");
                foreach (XmlElement MatterElement in contactNameParticle)
                {
                    string code = MatterElement.GetAttribute(@"Code");
                    // Contact elements with a missing, empty or non-integer Code or Length are
                    // skipped silently; a repeated Code makes Add throw, which also ends as the
                    // navigate error.
                    if (string.IsNullOrEmpty(code)) continue;

                    string length = MatterElement.GetAttribute(@"Length");
                    if (string.IsNullOrEmpty(length)) continue;
                    int iLength;
                    if (!int.TryParse(length, out iLength)) continue;
                    MatterCodeDictionary.Add(code, iLength);
                }

            }
            catch (Exception e)
            {
                throw new Exception(@"Couldn´t navigate xml" + Environment.NewLine + e.Message);
            }


            // The lock makes the new map and the cleared reload flag appear to other requests
            // together.
            HttpContext.Current.Application.Lock();

            HttpContext.Current.Application["MatterLength"] = MatterCodeDictionary;
            HttpContext.Current.Application["NeedsReload"] = null;

            HttpContext.Current.Application.UnLock();
        }

		public static string getLength(string pCode)
		{
			// Setting NeedsReload to any non-null value forces the next call to re-read the file;
			// loadMatterLength clears it again.
			if (HttpContext.Current.Application["MatterLength"] == null || HttpContext.Current.Application["NeedsReload"] != null )
				loadMatterLength();
			Dictionary<string, int> MatterCodeDictionary = (Dictionary<string, int>)HttpContext.Current.Application["MatterLength"];

			string ret = string.Empty;
			// Example: Length="6" gives "000000", while a zero or negative Length gives an empty
			// string; a null pCode makes ContainsKey throw.
			if (!MatterCodeDictionary.ContainsKey(pCode))
			{
				for (int i = 0; i < DefaultLength; i++)
				{
					ret +=  "0";
				}
			}
			else
			{
				int length = MatterCodeDictionary[pCode];
				for (int i = 0; i < length; i++)
				{
					ret += "0";
				}
			}
			return ret;
		}
    }
}
