namespace FlyffLegacyTools.Models
{
    /// <summary>
    /// A pet of the gacha, with its chance in % for a single draw and for the tenth draw of a
    /// ten-draw, without and with the dragon event.
    /// </summary>
    public class Familier
    {
        public string Name { get; set; }
        public FamType? FamType { get; set; }
        public bool Rare { get; set; }
        public decimal Luck { get; set; }
        public decimal Luck10 { get; set; }
        public decimal LuckEvent { get; set; }
        public decimal LuckEvent10 { get; set; }
    }
}
