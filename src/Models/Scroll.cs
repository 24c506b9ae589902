namespace FlyffLegacyTools.Models
{
    /// <summary>
    /// A scroll of the ultimate fusion, whose Rate multiplies the success rate.
    /// </summary>
    public class Scroll
    {
        public string Name { get; set; }
        public decimal Rate { get; set; }
    }
}
