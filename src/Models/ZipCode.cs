/*
 * Builds a ZipCode from one already-split CSV row: FromCsvFields checks the row, then passes each
 * needed field through UnquoteField, and a row that fails a check yields null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

public class ZipCode : Auditable
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    public required string Code { get; set; } = string.Empty;

    public required string Prefecture { get; set; } = string.Empty;

    public required string City { get; set; } = string.Empty;

    public required string Town { get; set; } = string.Empty;

    public required string PrefectureKana { get; set; } = string.Empty;

    public required string CityKana { get; set; } = string.Empty;

    public required string TownKana { get; set; } = string.Empty;

    /// <summary>
    /// Needs at least 13 fields but reads only indexes 2 to 8: index 2 is the code, 3 to 5 the kana
    /// names, 6 to 8 the plain names.
    /// </summary>
    public static ZipCode? FromCsvFields(IReadOnlyList<string> fields)
    {
        if (fields.Count < 13)
        {
            return null;
        }

        // The second Trim drops spaces inside the quotes; 100-0001 fails as eight characters.
        var zip = UnquoteField(fields[2]).Trim();
        if (string.IsNullOrEmpty(zip) || zip.Length != 7 || !zip.All(char.IsDigit))
        {
            return null;
        }

        return new ZipCode
        {
            Code = zip,
            Prefecture = UnquoteField(fields[6]),
            City = UnquoteField(fields[7]),
            Town = UnquoteField(fields[8]),
            PrefectureKana = UnquoteField(fields[3]),
            CityKana = UnquoteField(fields[4]),
            TownKana = UnquoteField(fields[5])
        };
    }

    private static string UnquoteField(string s)
    {
        if (string.IsNullOrEmpty(s))
        {
            return string.Empty;
        }

        s = s.Trim();
        // Removes one pair of outer quotes and collapses doubled quotes, so "a""b" becomes a"b.
        if (s.Length >= 2 && s[0] == '"' && s[^1] == '"')
        {
            s = s[1..^1].Replace("\"\"", "\"");
        }

        return s;
    }
}
