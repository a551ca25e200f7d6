namespace OmniaServer.DataLayer.V3.Events
{
    /// <summary>
    /// Key/value pair of an event (the V5 Event reads its Uuid from the "Uuid" key).
    /// </summary>
    public class Parameter
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
