namespace FlyffLegacyTools.Models
{
    /// <summary>
    /// The guide blog's categories; each value is the category's id on the blog.
    /// </summary>
    public enum CategoryEnum
    {
        Astuce = 2,
        PC = 3,
        XP = 4
    }
}
