namespace JalveTix.Types.DTO
{
    /// <summary>
    /// NO Mover de namespace
    /// </summary>
    public class Measure
    {
        public string Name { get; set; }
        public long? Value { get; set; }
        public string Label { get; set; }
    }
}
