/*
 * The two kinds of Visma document the program creates, and the Swedish word shown for each.
 */
namespace pConOrderImport.Models
{
    public enum DocumentKind
    {
        Order,
        Offer,
    }

    public static class DocumentKindExtensions
    {
        public static string GetDescription(this DocumentKind kind)
        {
            return kind == DocumentKind.Offer ? "Offert" : "Order";
        }
    }
}
