namespace FlyffLegacyTools.Models
{
    /// <summary>
    /// An upgrade or VIP level with its success rate or bonus in %.
    /// </summary>
    public class LevelRate
    {
        public int Level { get; set; }
        public decimal Rate { get; set; }
    }
}
