/*
 * Identifies a road arc by Id, with an optional name and a nullable BothDirection flag. The
 * parameterless constructor leaves everything unset; the others reject a null id or name, while
 * BothDirection may stay null.
 */
namespace OmniaServer.DataLayer.V5.Events
{
    public class ArcProperty
    {
        public ArcProperty()
        { }

        /// <exception cref="System.ArgumentNullException"/>
        public ArcProperty(string id)
        {
            Id = id ?? throw new System.ArgumentNullException(nameof(id));
        }

        /// <exception cref="System.ArgumentNullException"/>
        public ArcProperty(string id, string name, bool? bothDirection)
        {
            Id = id ?? throw new System.ArgumentNullException(nameof(id));
            Name = name ?? throw new System.ArgumentNullException(nameof(name));
            BothDirection = bothDirection;
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public bool? BothDirection { get; set; }
    }
}
