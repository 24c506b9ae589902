/*
 * Kinds of pet that can be wished for; the common pets and the griffin have none.
 */
namespace FlyffLegacyTools.Models
{
    public enum FamType
    {
        Dragon,
        DragonEmeraude,
        DragonSapphire,
        Licorne
    }
}
