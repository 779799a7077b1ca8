/*
 * Reads, writes and removes string settings in an XmlDocument laid out as Parameter elements, each
 * holding a Key and then a Value. Each method finds the first Parameter anywhere under the root
 * whose Key text equals the name, with the name quoted through XPathLiteral. Values are read from
 * and written to the Parameter's last child, so a Parameter must end with its Value element.
 * Nothing is saved here: callers load the document beforehand and save it afterwards.
 */
using System;
using System.Xml;




namespace PriraLor
{
    class XMLConfig : IDisposable    
    {
        public XMLConfig()
        {
    	    return;
        }

        /// <summary>
        /// Quotes keyName as an XPath string literal, so a key holding a quote still matches.
        /// </summary>
        private static string XPathLiteral(string keyName)
        {
            // XPath 1.0 literals have no escapes: a name without single quotes is wrapped in them,
            // one without double quotes in those, and one with both is split and rejoined by
            // concat. E.g. a'b"c becomes concat('a',"'",'b"c'). A null name throws.
            if (keyName.IndexOf('\'') < 0)
                return "'" + keyName + "'";
            if (keyName.IndexOf('"') < 0)
                return "\"" + keyName + "\"";
            return "concat('" + keyName.Replace("'", "',\"'\",'") + "')";
        }

        /// <summary>
        /// Returns false when no Parameter matches. RemoveChild accepts only direct children of the
        /// root, so a match nested deeper makes it throw ArgumentException.
        /// </summary>
        public static bool RemoveFromHistFile(XmlDocument xmlDoc, string keyName)
        {
            XmlElement rootElem;
            XmlNode targetNode;
            bool retVal = false;

            rootElem = xmlDoc.DocumentElement;
            string targetParm = string.Format("descendant::Parameter[Key={0}]", XPathLiteral(keyName));
            targetNode = rootElem.SelectSingleNode(targetParm);
            if( targetNode != null )
            {
               rootElem.RemoveChild(targetNode);              
               retVal = true;
            } 
    
            return( retVal );
        }

        public static string ReadFromConfigFile(XmlDocument xmlDoc, string keyName, string defVal)
        {
            XmlElement rootElem;
            XmlNode targetNode;
            string value = null;

            rootElem = xmlDoc.DocumentElement;
            string targetParm = string.Format("descendant::Parameter[Key={0}]", XPathLiteral(keyName));
            targetNode = rootElem.SelectSingleNode(targetParm);
            if( targetNode != null )
                value = targetNode.LastChild.InnerText;  // *** dependent on sequence

            // A present but blank value is treated like a missing one and replaced by defVal.
            if( string.IsNullOrWhiteSpace(value) == true )
                value = defVal;
    
            return( value );
        }

        public static string ReadFromConfigFile(XmlDocument xmlDoc, string keyName)
        {
            XmlElement rootElem;
            XmlNode targetNode;
            string value = null;

            rootElem = xmlDoc.DocumentElement;
            string targetParm = string.Format("descendant::Parameter[Key={0}]", XPathLiteral(keyName));
            targetNode = rootElem.SelectSingleNode(targetParm);
            if( targetNode != null )
                value = targetNode.LastChild.InnerText;     // *** dependent on sequence

            // Without a default, the key name itself comes back for a missing or blank value, e.g.
            // "Foo" yields "Foo".
            if( string.IsNullOrWhiteSpace(value) == true )
               value = keyName;
    
            return( value );
        }

        public static void WriteToConfigFile(XmlDocument xmlDoc, string keyName, string keyVal)
        {
            
            XmlElement rootElem;
            XmlElement tmpElem;
            XmlText txt;
            XmlNode targetNode;
    
            rootElem = xmlDoc.DocumentElement;
            string targetParm = string.Format("descendant::Parameter[Key={0}]", XPathLiteral(keyName));
            targetNode = rootElem.SelectSingleNode(targetParm);
            if( targetNode != null )
            {
                  // Overwrites whatever the last child is; in a Parameter holding only a Key, that
                  // Key's text would be replaced.
                  targetNode.LastChild.InnerText = keyVal;    // *** dependent on sequence
            }
            else
            {
                 // The new Parameter is appended at the end of the root, which is why
                 // rootElem.LastChild below refers to it.
                 tmpElem = xmlDoc.CreateElement("Parameter");

                 rootElem.AppendChild(tmpElem);
                 rootElem = xmlDoc.DocumentElement;

                 tmpElem = xmlDoc.CreateElement("Key");
                 txt = xmlDoc.CreateTextNode(keyName);
                 // LastChild.LastChild is the Key just appended, so the text lands inside it; the
                 // same step places the value text inside Value.
                 rootElem.LastChild.AppendChild(tmpElem);
                 rootElem.LastChild.LastChild.AppendChild(txt);

                 tmpElem = xmlDoc.CreateElement("Value");
                 txt = xmlDoc.CreateTextNode(keyVal);
                 rootElem.LastChild.AppendChild(tmpElem);
                 rootElem.LastChild.LastChild.AppendChild(txt);
            }
        }
        

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
