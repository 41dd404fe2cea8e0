using System;
using System.Collections.Generic;
using System.Linq;
using TerminalTypes = ValraVia.Activities.Support.Enums.Configuration.TerminalType;

namespace ValraVia.Configuration.Management
    {
    /// <summary>
    /// A terminal type choice of the ValraVia tab: the serial port choice first, then the devices of
    /// the library's TerminalType enum. ToString gives the text stored in the configuration file.
    /// </summary>
    public class TerminalType
        {
        private readonly string m_Name;
        private readonly bool m_IsV2;

        /// <summary>
        /// The choices, one instance each, so selections compare by reference.
        /// </summary>
        public static readonly IList<TerminalType> All = new[] { new TerminalType("SerialPort", GlobalConstants.SerialTerminalDescriptor, true) }
            .Concat(Enum.GetValues(typeof(TerminalTypes)).Cast<TerminalTypes>()
                        .Where(t => t != TerminalTypes.Unknown && t != TerminalTypes.None)
                        .Select(t => new TerminalType(t.ToString(), t.ToString().Replace('_', ' '), false)))
            .ToList();

        private TerminalType(string name, string description, bool isV2)
            {
            m_Name = name;
            Description = description;
            m_IsV2 = isV2;
            }

        public string Description { get; private set; }

        /// <summary>
        /// The serial port choice is the V2 (serial EFT port) connection.
        /// </summary>
        public PConfigDescriptor GetPConfigDescriptor()
            {
            return new PConfigDescriptor { IsV2 = m_IsV2 };
            }

        /// <summary>
        /// The choice whose stored text is name, or null.
        /// </summary>
        public static TerminalType FromString(string name)
            {
            return All.FirstOrDefault(t => t.m_Name == name);
            }

        public override string ToString()
            {
            return m_Name;
            }
        }
    }
