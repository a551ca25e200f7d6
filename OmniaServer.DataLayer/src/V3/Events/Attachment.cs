/*
 * Named text attachment for an event: the parameterless constructor leaves both properties null,
 * while the two-argument constructor rejects a null name or content with ArgumentNullException.
 */
using System;

namespace OmniaServer.DataLayer.V3.Events
{
    public class Attachment
    {
        public Attachment()
        { }

        /// <exception cref="ArgumentNullException"/>
        public Attachment(string name, string content)
        {
            this.Name = name ?? throw new ArgumentNullException(nameof(name));
            this.Content = content ?? throw new ArgumentNullException(nameof(content));
        }

        public string Name { get; set; }

        public string Content { get; set; }
    }
}
