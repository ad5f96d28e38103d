using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>施設（マルチテナント用ルート。一施設=一テナント）</summary>
public class Facility : Auditable
{
    /// <summary>ID</summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>名称</summary>
    [StringLength(200)]
    public required string Name { get; set; }

    /// <summary>会計年度の開始月（1=1月始まり、4=4月始まり等）</summary>
    [Range(1, 12)]
    public int FiscalYearStartMonth { get; set; } = 1;

    /// <summary>会計年度の開始日（絶対日付：この日から会計年度が始まる）</summary>
    public DateOnly? FiscalPeriodStartOn { get; set; }

    /// <summary>郵便番号</summary>
    [StringLength(10)]
    public string? PostalCode { get; set; }

    /// <summary>施設住所</summary>
    [StringLength(500)]
    public string? Address { get; set; }

    /// <summary>緯度</summary>
    [Precision(18, 6)]
    public decimal? Latitude { get; set; }

    /// <summary>経度</summary>
    [Precision(18, 6)]
    public decimal? Longitude { get; set; }

    /// <summary>電話番号</summary>
    [StringLength(20)]
    public string? PhoneNumber { get; set; }

    /// <summary>FAX番号</summary>
    [StringLength(20)]
    public string? FaxNumber { get; set; }

    /// <summary>施設長名</summary>
    [StringLength(100)]
    public string? SuperintendentName { get; set; }

    /// <summary>届出証番号</summary>
    [StringLength(50)]
    public string? BusinessRegistrationNumber { get; set; }

    /// <summary>URL</summary>
    [StringLength(500)]
    public string? Url { get; set; }

    /// <summary>メールアドレス</summary>
    [StringLength(256)]
    public string? EmailAddress { get; set; }

    /// <summary>連絡システム通知コード</summary>
    [StringLength(50)]
    public string? SystemCode { get; set; }

    /// <summary>既定カルチャ（長さ制限のみ。バリデーションはアプリ／ドメイン側）</summary>
    [StringLength(10)]
    public string? DefaultLocale { get; set; }

    /// <summary>フロア一覧</summary>
    public ICollection<Floor> Floors { get; set; } = new List<Floor>();

    /// <summary>オートセッター</summary>
    public ICollection<AutoSetterUnit> AutoSetterUnits { get; set; } = new List<AutoSetterUnit>();

    /// <summary>ボールボーイ</summary>
    public ICollection<BallVendor> BallVendors { get; set; } = new List<BallVendor>();

    /// <summary>打席</summary>
    public ICollection<Bay> Bays { get; set; } = new List<Bay>();
}
