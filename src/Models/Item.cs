namespace FlyffLegacyTools.Models
{
    /// <summary>
    /// An item of the ultimate fusion, with its success Rate and Stat in %.
    /// </summary>
    public class Item
    {
        public string Name { get; set; }
        public decimal Rate { get; set; }
        public decimal Stat { get; set; }
    }
}
