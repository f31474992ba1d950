/*
 * Reads grid view definitions from an XML file under the application path and caches them in
 * application state as a dictionary from view name to its ordered column list. getView is the
 * entry point: it calls loadViews only when the cache is absent and then looks up one view. Each
 * column's data field, header text, search type and sort expression are read from child elements
 * and trimmed.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Web;

public class MatterViewXmlReader
{
    /// <summary>
    /// The dictionary is filled completely before it is stored, so the cache is published in one
    /// assignment. Every column element needs all four child elements, or indexing [0] yields null
    /// and reading InnerText throws.
    /// </summary>
    private static void loadViews()
    {
        Dictionary<string, IList<DynamicProperty>> views = new Dictionary<string, IList<DynamicProperty>>();
        string applicationPath = HttpContext.Current.Server.MapPath(".");
        applicationPath += @"\MatterView\CustomViews.xml";

        XmlDocument doc = new XmlDocument();
        // With a null resolver the loader does not fetch external DTDs or entities referenced by
        // the file.
        doc.XmlResolver = null;
        doc.Load(applicationPath);

        //Get the root element.
        XmlNodeList rootElements = doc.GetElementsByTagName("Grid");

        //Loop through Views
        XmlNodeList viewElements = ((XmlElement)rootElements[0]).GetElementsByTagName("View");

        foreach (XmlElement viewElement in viewElements)
        {
            List<DynamicProperty> properties = new List<DynamicProperty>();
            
            //Loop through Columns
            XmlNodeList columnsElements = viewElement.GetElementsByTagName("column");

            foreach (XmlElement columnElement in columnsElements)
            {
                XmlNodeList dataNode = columnElement.GetElementsByTagName("DataField");
                XmlNodeList headerNode = columnElement.GetElementsByTagName("HeaderText");
                XmlNodeList searchNode = columnElement.GetElementsByTagName("SearchType");
                XmlNodeList sortNode = columnElement.GetElementsByTagName("SortExpression");

                DynamicProperty prop = new DynamicProperty();
                prop.DataField = dataNode[0].InnerText.Trim();
                prop.HeaderText = headerNode[0].InnerText.Trim();
                prop.SearchType = searchNode[0].InnerText.Trim();
                prop.SortExpression = sortNode[0].InnerText.Trim();

                properties.Add(prop);
            }
            // A repeated Name attribute makes Dictionary.Add throw ArgumentException and abort the
            // whole load.
            views.Add(viewElement.GetAttribute("Name"), properties);
        }

        HttpContext.Current.Application.Lock();
        HttpContext.Current.Application["Views"] = views;
        HttpContext.Current.Application.UnLock();
    }

    public static IList<DynamicProperty> getView(string pView)
    {
        // The null check is outside the lock, so concurrent first requests may each load the file;
        // each stores a complete dictionary.
        if (HttpContext.Current.Application["Views"] == null) loadViews();
        Dictionary<string, IList<DynamicProperty>> viewDictionary = (Dictionary<string, IList<DynamicProperty>>)HttpContext.Current.Application["Views"];
        // An unknown view throws instead of returning null. The cache is never reloaded once
        // present, so XML edits only apply after the application restarts.
        if (!viewDictionary.ContainsKey(pView)) throw new NullReferenceException("view: " + pView + " doesn´t exist in dictionary, check xml and restart application");
        return viewDictionary[pView];
    }
}
