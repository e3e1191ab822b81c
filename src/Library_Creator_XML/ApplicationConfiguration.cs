/*
 * Keeps application settings in an XML document held in memory. The document is loaded from the
 * given file if it exists, or else starts as an empty Configuration root, and changes reach disk
 * only when save is called. Each value lives in a child element of the root; it is found by tag
 * relative to the root, optionally matched on an attribute value, and created on first write. A
 * most-recently-used list of lastFile elements, newest first, is capped at maxLastFiles, and
 * entries whose files no longer exist are dropped when the list is read.
 */
using System;
using System.Xml;
using System.IO;

namespace Library_Creator_XML
{
    public class ApplicationConfiguration
    {
        /// <summary>
        /// addLastOpened appends new lastFile elements only while fewer than this exist; at the cap
        /// it shifts entries and drops the oldest.
        /// </summary>
        const int maxLastFiles = 8; //Maximum number of last files

        private XmlDocument xmlConfiguration;
        /// <summary>
        /// Root element that every lookup and insertion is made relative to.
        /// </summary>
        private XmlElement rxmlConfiguration;

        private String confFileName;

        public ApplicationConfiguration(String confFile)
        {
            xmlConfiguration = new XmlDocument();
            // With no resolver, external resources such as DTDs referenced by the loaded file are
            // not fetched.
            xmlConfiguration.XmlResolver = null;
            confFileName = confFile;
            if (File.Exists(confFile))
            {
                xmlConfiguration.Load(confFile);
                rxmlConfiguration = xmlConfiguration.DocumentElement;
            }
            else
            {
                XmlElement confElement = xmlConfiguration.CreateElement("Configuration");
                xmlConfiguration.AppendChild(confElement);
                rxmlConfiguration = xmlConfiguration.DocumentElement;
            }

        }

        /// <summary>
        /// Writes the whole in-memory document to the path given at construction, replacing that
        /// file's contents.
        /// </summary>
        public void save()
        {
            xmlConfiguration.Save(confFileName);
        }


        public String getValue(String tag)
        {
            // The tag is an XPath expression evaluated from the root, so only the first match is
            // read; a missing element gives null, not an empty string.
            XmlNode node = rxmlConfiguration.SelectSingleNode(tag);
            if (node == null)
            {
                return null;
            }
            else
            {
                return node.InnerText;
            }
        }

        public Boolean getBoolValue(String tag)
        {
            String value = this.getValue(tag);
            // Only the exact uppercase text counts as true; "true", a missing tag (null) and any
            // other text all give false.
            if (value == "TRUE")
            {
                return true;
            }
            else if (value == "FALSE")
            {
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Get the value within a tag
        /// </summary>
        /// <param name="tag">Tag which contained the data</param>
        /// <returns>Content of the tag</returns>
        public String getValue(String tag, String attribute, String attributeValue)
        {
            // Matching elements are checked in document order, and the text of the first whose
            // attribute equals attributeValue is returned; null if none match.
            XmlNodeList nodes = rxmlConfiguration.SelectNodes(tag);
            if (nodes.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (XmlNode node in nodes)
                {
                    if (node.Attributes.GetNamedItem(attribute) != null)
                    {
                        if (node.Attributes.GetNamedItem(attribute).Value == attributeValue)
                        {
                            return node.InnerText;
                        }
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// WRite a value within a tag
        /// </summary>
        /// <param name="tag">Tag which should contain the data</param>
        /// <param name="value">Content of the tag</param>
        public void setValue(String tag, String value)
        {
            XmlNode node = rxmlConfiguration.SelectSingleNode(tag);
            if (node == null)
            {
                // The tag string becomes the new element's name, so creating a missing value
                // expects a plain element name rather than a multi-step path.
                XmlElement newNode = xmlConfiguration.CreateElement(tag);
                XmlText nodeValue = xmlConfiguration.CreateTextNode(value);
                newNode.AppendChild(nodeValue);
                rxmlConfiguration.AppendChild(newNode);
            }
            else
            {
                node.InnerText = value;
            }
        }


        /// <summary>
        /// WRite a value within a tag
        /// </summary>
        /// <param name="tag">Tag which should contain the data</param>
        /// <param name="value">Content of the tag</param>
        public void setValue(String tag, String value, String attribute, String attributeValue)
        {
            XmlNodeList nodes = rxmlConfiguration.SelectNodes(tag);
            if (nodes.Count == 0)
            {
                XmlElement newNode = xmlConfiguration.CreateElement(tag);
                XmlText nodeValue = xmlConfiguration.CreateTextNode(value);
                newNode.AppendChild(nodeValue);
                XmlAttribute attrib = xmlConfiguration.CreateAttribute(attribute);
                attrib.Value = attributeValue;
                newNode.Attributes.Append(attrib);
                rxmlConfiguration.AppendChild(newNode);
            }
            else
            {
                // Only the first element whose attribute matches is updated; if none match, a
                // further element with the same tag is appended, so one tag can hold several
                // values keyed by attribute.
                foreach (XmlNode node in nodes)
                {
                    if (node.Attributes.GetNamedItem(attribute) != null)
                    {
                        if (node.Attributes.GetNamedItem(attribute).Value == attributeValue)
                        {
                            node.InnerText = value;
                            return;
                        }
                    }
                }

                XmlElement newNode = xmlConfiguration.CreateElement(tag);
                XmlText nodeValue = xmlConfiguration.CreateTextNode(value);
                newNode.AppendChild(nodeValue);
                XmlAttribute attrib = xmlConfiguration.CreateAttribute(attribute);
                attrib.Value = attributeValue;
                newNode.Attributes.Append(attrib);
                rxmlConfiguration.AppendChild(newNode);
            }
        }


        /// <summary>
        /// Add a file to the list of recently opened files
        /// </summary>
        /// <param name="fileName">Filename for the xml of recently opened file</param>
        public void addLastOpened(String fileName)
        {
            // itemCount starts at -1 so the first element gets index 0; positionFilename stays -1
            // if the name is absent, and if it appears twice the later index wins.
            int positionFilename = -1, itemCount = -1;

            XmlNodeList lastFiles = rxmlConfiguration.SelectNodes("lastFile");
            foreach (XmlNode oneLastFile in lastFiles)
            {
                itemCount++;
                if (oneLastFile.InnerText == fileName)
                {
                    positionFilename = itemCount;
                }
            }

            if (positionFilename == -1)
            {
                // The new element is appended at the end, and the recursive call then finds it
                // there and moves it to the front, e.g. [A,B] plus C becomes [A,B,C], then
                // [C,A,B].
                if (lastFiles.Count < maxLastFiles)
                {
                    XmlElement newNode = xmlConfiguration.CreateElement("lastFile");
                    XmlText nodeValue = xmlConfiguration.CreateTextNode(fileName);
                    newNode.AppendChild(nodeValue);
                    rxmlConfiguration.AppendChild(newNode);
                    this.addLastOpened(fileName);
                }
                else
                {
                    // The list is full, so with eight entries i runs from 6 down to 0, each text
                    // moves one place down, the text at index 7 is lost, and the new name takes
                    // index 0.
                    for (int i = maxLastFiles - 2; i >= 0; i--)
                    {
                        lastFiles[i + 1].InnerText = lastFiles[i].InnerText;
                    }
                    lastFiles[0].InnerText = fileName;
                }
            }
            else
            {
                // Entries above the found position move down one, overwriting it, and entries
                // below it stay put; at position 0 the loop does not run.
                for (int i = positionFilename - 1; i >= 0; i--)
                {
                    lastFiles[i + 1].InnerText = lastFiles[i].InnerText;
                }
                lastFiles[0].InnerText = fileName;
            }
        }


        /// <summary>
        /// Provides list (string[]) of all files recently opened
        /// </summary>
        /// <returns>string[] = list of all files recently opened</returns>
        public String[] getLastOpened()
        {
            XmlNodeList lastFilesAll = rxmlConfiguration.SelectNodes("lastFile");
            for (int i = 0; i < lastFilesAll.Count; i++)
            {
                // A relative path is checked against the current directory; removals change only
                // the in-memory document until save.
                if (!File.Exists(lastFilesAll[i].InnerText))
                {
                    lastFilesAll[i].ParentNode.RemoveChild(lastFilesAll[i]);
                }
            }
            // Selecting again after the removals makes the array hold only the remaining entries,
            // most recent first.
            XmlNodeList lastFiles = rxmlConfiguration.SelectNodes("lastFile");
            String[] lastFilesStr = new String[lastFiles.Count];
            for (int i = 0; i < lastFiles.Count; i++)
            {
                lastFilesStr[i] = lastFiles[i].InnerText;
            }
            return lastFilesStr;
        }
    }
}
