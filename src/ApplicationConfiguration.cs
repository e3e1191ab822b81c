/*
 * Keeps application settings in an XML document under one root element, loading it from the given
 * file when it exists or starting with an empty Configuration root otherwise. Reads and writes
 * address child elements of that root by XPath, optionally picking among same-named elements by an
 * attribute value. A recent-files list is kept as repeated lastFile elements, newest first, which
 * stops growing at eight. All changes stay in memory until save writes the whole document back to
 * the same file name.
 */
using System;
using System.Xml;
using System.IO;

namespace EvviRex.LibraryCreatorXML
{
	public class ApplicationConfiguration
	{

        /// <summary>
        /// Cap on lastFile elements; once reached, adding a new name pushes the oldest text out
        /// instead of appending.
        /// </summary>
        private const int maxLastFiles = 8;
        private XmlDocument xmlConfiguration;
        private XmlElement rxmlConfiguration;
        private string confFileName;

        public ApplicationConfiguration(string confFile) 
		{
            xmlConfiguration = new XmlDocument();
            confFileName = confFile;
			if (File.Exists(confFile))
			{
                xmlConfiguration.Load(confFile);
                // A loaded file's document element becomes the root whatever its name, so lookups
                // stay relative to it.
                rxmlConfiguration = xmlConfiguration.DocumentElement;
			}
			else
			{
				XmlElement root=xmlConfiguration.CreateElement("Configuration");
                xmlConfiguration.AppendChild(root);
                rxmlConfiguration = xmlConfiguration.DocumentElement;
			}
		}

        public void save()
        {
            xmlConfiguration.Save(confFileName);
        }

        public string getValue(string tag)
        {
            // The tag is evaluated as XPath relative to the root; when nothing matches, null is
            // returned instead of throwing.
            XmlNode node = rxmlConfiguration.SelectSingleNode(tag);
            if (node == null) return null;
            return node.InnerText;
        }

        public bool getBoolValue(string tag)
        {
            string val = getValue(tag);
            // Only exact uppercase "TRUE" gives true; lowercase text, other text, or a missing
            // element all give false.
            if (val == "TRUE")
                return true;
            if (val == "FALSE")
                return false;
            return false;
        }

        public string getValue(string tag, string attribute, string attributeValue)
        {
            XmlNodeList nodelist = rxmlConfiguration.SelectNodes(tag);
            if (nodelist.Count == 0) return null;
            foreach (XmlNode node in nodelist)
            {
                // Returns the text of the first element with this tag whose attribute equals
                // attributeValue; elements lacking the attribute are skipped.
                if (node.Attributes.GetNamedItem(attribute) != null && node.Attributes.GetNamedItem(attribute).Value == attributeValue)
                {
                    return node.InnerText;
                }
            }
            return null;
        }

        public void setValue(string tag, string value)
        {
            XmlNode node = rxmlConfiguration.SelectSingleNode(tag);
            if (node == null)
            {
                // Lookup accepts XPath, but creation passes the tag to CreateElement, so this path
                // needs a plain element name.
                XmlElement element = xmlConfiguration.CreateElement(tag);
                XmlText text = xmlConfiguration.CreateTextNode(value);
                element.AppendChild(text);
                rxmlConfiguration.AppendChild(element);
            }
            else
            {
                node.InnerText = value;
            }
        }

        public void setValue(string tag, string value, string attribute, string attributeValue)
        {
            XmlNodeList nodelist = rxmlConfiguration.SelectNodes(tag);
            if (nodelist.Count == 0)
            {
                XmlElement element = xmlConfiguration.CreateElement(tag);
                XmlText text = xmlConfiguration.CreateTextNode(value);
                element.AppendChild(text);
                XmlAttribute attr = xmlConfiguration.CreateAttribute(attribute);
                attr.Value = attributeValue;
                element.Attributes.Append(attr);
                rxmlConfiguration.AppendChild(element);
            }
            else
            {
                foreach (XmlNode node in nodelist)
                {
                    if (node.Attributes.GetNamedItem(attribute) != null && node.Attributes.GetNamedItem(attribute).Value == attributeValue)
                    {
                        node.InnerText = value;
                        return;
                    }
                }
                // No element carried the wanted attribute value, so a new sibling is appended,
                // letting one tag hold several entries keyed by attribute.
                XmlElement element = xmlConfiguration.CreateElement(tag);
                XmlText text = xmlConfiguration.CreateTextNode(value);
                element.AppendChild(text);
                XmlAttribute attr = xmlConfiguration.CreateAttribute(attribute);
                attr.Value = attributeValue;
                element.Attributes.Append(attr);
                rxmlConfiguration.AppendChild(element);
            }
        }

        public void addLastOpened(string fileName)
        {
            // index is the position of fileName in the list, or -1 when absent; with duplicates
            // the last match wins.
            int index = -1;
            int counter = -1;
            XmlNodeList nodelist = rxmlConfiguration.SelectNodes("lastFile");
            foreach (XmlNode node in nodelist)
            {
                counter++;
                if (node.InnerText == fileName)
                {
                    index = counter;
                }
            }
            if (index == -1)
            {
                //No estaba en la lista
                if (nodelist.Count < maxLastFiles)
                {
                    //No esta llena la lista
                    XmlElement element = xmlConfiguration.CreateElement("lastFile");
                    XmlText text = xmlConfiguration.CreateTextNode(fileName);
                    element.AppendChild(text);
                    rxmlConfiguration.AppendChild(element);
                    // The new element now sits at the end, so this second call finds it and moves
                    // it to the front: [a,b,c] plus d becomes [a,b,c,d], then [d,a,b,c].
                    addLastOpened(fileName);
                }
                else
                {
                    // The list is full: texts shift down one slot from the end, discarding the
                    // last entry's text, and the name goes first.
                    for (int i = maxLastFiles-2; i >= 0; i--)
                    {
                        nodelist[i + 1].InnerText = nodelist[i].InnerText;
                    }
                    nodelist[0].InnerText = fileName;
                }
            }
            else
            {
                //Estaba en la lista
                for (int i = index-1; i >= 0; i--)
                {
                    // Entries above the found slot shift down one, overwriting the name's old
                    // position, then it goes first: c in [a,b,c,d] gives [c,a,b,d].
                    nodelist[i + 1].InnerText = nodelist[i].InnerText;
                }
                nodelist[0].InnerText = fileName;              
            }
        }

        public string[] getLastOpened()
        {
            XmlNodeList nodelist = rxmlConfiguration.SelectNodes("lastFile");
            for (int i = 0; i < nodelist.Count; i++)
            {
                // Entries naming files that no longer exist are removed from the document itself,
                // which persists only after save.
                if (!File.Exists(nodelist[i].InnerText))
                {
                    nodelist[i].ParentNode.RemoveChild(nodelist[i]);
                }
            }
            // The list is selected again so the returned array reflects only the entries left
            // after removal.
            nodelist = rxmlConfiguration.SelectNodes("lastFile");
            string[] retValue = new string[nodelist.Count];
            for (int i = 0; i < nodelist.Count; i++)
            {
                retValue[i] = nodelist[i].InnerText;
            }
            return retValue;
        }
	}
}
