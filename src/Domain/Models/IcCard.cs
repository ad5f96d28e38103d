/*
 * Stores an IC membership card with its system code, serial number (unique through the database
 * index), issue and expiry, validity flag, reissue count and an optional member link. It also
 * holds private helpers that write integers into a byte array, lowest byte first.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// ICカード
/// </summary>
[Index(nameof(SerialNumber), Name = "ix_ic_cards_serial_number", IsUnique = true)]
public class IcCard : Auditable
{
    /// <summary>
    /// 会員証ID
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// システムコード
    /// </summary>
    [StringLength(4)]
    public string? SystemCode { get; set; } = "0000";
    
    /// <summary>
    /// 会員証番号
    /// </summary>
    [Required]
    [StringLength(50)]
    public required string SerialNumber { get; set; }
    
    /// <summary>
    /// 発行日
    /// </summary>
    public DateTime IssuedOn { get; set; }
    
    /// <summary>
    /// 有効期限日
    /// </summary>
    public DateTime? ExpiryOn { get; set; }
    
    /// <summary>
    /// 有効・無効フラグ
    /// </summary>
    public bool IsValid { get; set; }
    
    /// <summary>
    /// 会員証再発行回数
    /// </summary>
    public int CardIssuedCount { get; set; }
    
    /// <summary>
    /// 会員ID
    /// </summary>
    [ForeignKey("Member")]
    public int? MemberId { get; set; }

    public virtual Member? Member { get; set; }
    
    public IcCard Decode(byte[] data, byte[] playedData)
    {
        return this;
    }

    public byte[] Encode()
    {
        var baseData = new byte[41];
        for (int i = 0; i < baseData.Length; i++)
        {
            baseData[i] = 0;
        }

        return baseData;
    }

    /// <summary>
    /// Writes the lowest three bytes of value from start onward, lowest byte first, e.g. 70000
    /// becomes 112, 17 and 1 at start, start+1 and start+2.
    /// </summary>
    private void Convert3byte(int value, byte[] array, int start)
    {
        // 70000 % 65536 = 4464 is kept for the lower two bytes, and 70000 / 65536 = 1 becomes the
        // top byte.
        var lowerTwoBytes = value % (256 * 256);
        value = value / (256 * 256);
        array[start + 2] = (byte)value;
        value = lowerTwoBytes;
        var lowByte = value % 256;
        value = value / 256;
        array[start + 1] = (byte)value;
        array[start] = (byte)lowByte;
    }

    /// <summary>
    /// Writes the lowest two bytes from start onward, lowest byte first, e.g. 300 becomes 44 at
    /// start and 1 at start+1.
    /// </summary>
    private void Convert2byte(int value, byte[] array, int start)
    {
        int lowByte = value % 256;
        value = value / 256;
        array[start + 1] = (byte)value;
        array[start] = (byte)lowByte;
    }

    /// <summary>
    /// カードの持っているポイントが増やせる最大値
    /// </summary>
    private int MaxBasketCount => 255;
}
