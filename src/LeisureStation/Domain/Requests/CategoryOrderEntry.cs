/*
 * Pairs an Id with its SortOrder; plain data with no validation.
 */
namespace Net.Obmeno.LeisureStation.Domain.Requests;

public class CategoryOrderEntry
{
    public int Id { get; set; }
    public int SortOrder { get; set; }
}
