namespace FlyffLegacyTools.Models
{
    /// <summary>
    /// A choice of wanted pet; no FamType means any pet.
    /// </summary>
    public class FamSelection
    {
        public string Name { get; set; }
        public FamType? FamType { get; set; }
    }
}
