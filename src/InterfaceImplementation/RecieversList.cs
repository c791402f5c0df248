using System.Collections.Generic;

using SMTPAPI.Enums;

namespace SMTPAPI.InterfaceImplementation
{
    /// <summary>
    /// this class defines the reciever list type and the reciever address list
    /// </summary>
    public class RecieversList
    {
        /// <summary>
        /// Gets or sets the reciever list.
        /// </summary>
        /// <value>
        /// The reciever list.
        /// </value>
        public IList<string> RecieverList { get; set; }

        /// <summary>
        /// Gets or sets the type of the reciever.
        /// </summary>
        /// <value>
        /// The type of the reciever.
        /// </value>
        public RecieverTypes RecieverType { get; set; }
    }
}
