/*
 * Contract for entities exposing a read-write integer item identifier.
 */
namespace LantaVia
{
    public interface IBusinessBase
    {
         int ItemID { get; set; }

    }
}
