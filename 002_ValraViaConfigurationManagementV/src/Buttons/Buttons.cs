using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.CO3.Buttons
    {
    /// <summary>
    /// The buttons of the custom button data file.
    /// </summary>
    public class Buttons : List<Button>
        {
        /// <summary>
        /// The buttons in the XML form of the data file.
        /// </summary>
        public string ToXmlString()
            {
            using (var writer = new StringWriter())
                {
                new XmlSerializer(typeof(Buttons)).Serialize(writer, this);
                return writer.ToString();
                }
            }
        }
    }
