/*
 * Names five categories, from news to announcements, for classifying items.
 */
namespace DallaTix.Home.TabNews
{
    public enum InfoType
    {
        NEWS,
        EVENT,
        FORMATION,
        SERVICE,
        ANNOUNCEMENTS
    }
}
