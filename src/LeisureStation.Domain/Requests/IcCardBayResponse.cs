/*
 * Serialized view of a bay together with details of its attached IC card, with each property given
 * a camelCase JSON name. FromBayAndIcCard builds it by copying the bay's fields one to one and
 * reading only the expiry date and validity flag from the separate card object. The card ID comes
 * from the bay itself, so the card argument feeds just those two extra values. An instance created
 * any other way starts with status Available and a false validity flag until these are set.
 */
using Net.Obmeno.LeisureStation.Domain.Enums;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// ICあり打席レスポンス
/// </summary>
public class IcCardBayResponse
{
    /// <summary>
    /// 打席ID
    /// </summary>
    [JsonPropertyName("id")]
    public int Id { get; set; }

    /// <summary>
    /// 打席番号
    /// </summary>
    [JsonPropertyName("number")]
    public int Number { get; set; }

    /// <summary>
    /// 打席ランクID
    /// </summary>
    [JsonPropertyName("bayRankId")]
    public int? BayRankId { get; set; }

    /// <summary>
    /// 会員ID
    /// </summary>
    [JsonPropertyName("memberId")]
    public int? MemberId { get; set; }

    /// <summary>
    /// 利き腕
    /// </summary>
    [JsonPropertyName("dominantArm")]
    public DominantArmType DominantArm { get; set; }

    /// <summary>
    /// ステータス
    /// </summary>
    [JsonPropertyName("status")]
    public BayStatusType Status { get; set; } = BayStatusType.Available;

    /// <summary>
    /// 予約開始日時
    /// </summary>
    [JsonPropertyName("reservedStartAt")]
    public DateTime? ReservedStartAt { get; set; }

    /// <summary>
    /// 予約終了日時
    /// </summary>
    [JsonPropertyName("reservedEndAt")]
    public DateTime? ReservedEndAt { get; set; }

    /// <summary>
    /// 利用開始日時
    /// </summary>
    [JsonPropertyName("startAt")]
    public DateTime? StartAt { get; set; }

    /// <summary>
    /// 利用終了日時
    /// </summary>
    [JsonPropertyName("endAt")]
    public DateTime? EndAt { get; set; }

    /// <summary>
    /// 利用時間数（分）
    /// </summary>
    [JsonPropertyName("usageSetMinute")]
    public int? UsageSetMinute { get; set; }

    /// <summary>
    /// 商品種類
    /// </summary>
    [JsonPropertyName("productType")]
    public BayRankProductType? ProductType { get; set; }

    /// <summary>
    /// 予約球数
    /// </summary>
    [JsonPropertyName("ballBooking")]
    public int? BallBooking { get; set; }

    /// <summary>
    /// 発砲球数
    /// </summary>
    [JsonPropertyName("ballLaunched")]
    public int? BallLaunched { get; set; }

    /// <summary>
    /// 発砲球数累計
    /// </summary>
    [JsonPropertyName("ballLaunchedAccumulated")]
    public int? BallLaunchedAccumulated { get; set; }

    /// <summary>
    /// ビジター客フラグ
    /// </summary>
    [JsonPropertyName("isVisitor")]
    public bool IsVisitor { get; set; }

    /// <summary>
    /// 打席内メモ
    /// </summary>
    [JsonPropertyName("note")]
    public string? Note { get; set; }

    /// <summary>
    /// 紐付いているICカードID
    /// </summary>
    [JsonPropertyName("icCardId")]
    public int? IcCardId { get; set; }

    /// <summary>
    /// 紐付いているICカードの有効期限
    /// </summary>
    [JsonPropertyName("icCardExpiryOn")]
    public DateTime? IcCardExpiryOn { get; set; }

    /// <summary>
    /// ICカードの有効フラグ
    /// </summary>
    [JsonPropertyName("icCardIsValid")]
    public bool IcCardIsValid { get; set; }

    /// <summary>
    /// Bay ドメインモデルから変換します
    /// </summary>
    public static IcCardBayResponse FromBayAndIcCard(Models.Bay bay, Models.IcCard? icCard)
    {
        // A null bay is rejected at once with ArgumentNullException. The card argument may be
        // null, because it only feeds the two card-derived fields.
        if (bay == null) throw new ArgumentNullException(nameof(bay));

        // When icCard is null, IcCardExpiryOn becomes null and IcCardIsValid becomes false through
        // the null-conditional and the ?? fallback; with a card, both values are copied as they
        // stand. For example, a bay whose IcCardId is 5, passed with a null card, yields IcCardId
        // 5, IcCardExpiryOn null and IcCardIsValid false. Every other value comes from bay, so the
        // Status default of Available never applies on this path, since bay.Status overwrites it.
        return new IcCardBayResponse
        {
            Id = bay.Id,
            Number = bay.Number,
            BayRankId = bay.BayRankId,
            MemberId = bay.MemberId,
            Status = bay.Status,
            DominantArm = bay.DominantArm,
            ReservedStartAt = bay.ReservedStartAt,
            ReservedEndAt = bay.ReservedEndAt,
            StartAt = bay.StartAt,
            EndAt = bay.EndAt,
            UsageSetMinute = bay.UsageSetMinute,
            ProductType = bay.ProductType,
            BallBooking = bay.BallBooking,
            BallLaunched = bay.BallLaunched,
            BallLaunchedAccumulated = bay.BallLaunchedAccumulated,
            IsVisitor = bay.IsVisitor,
            Note = bay.Note,
            IcCardId = bay.IcCardId,
            IcCardExpiryOn = icCard?.ExpiryOn,
            IcCardIsValid = icCard?.IsValid ?? false,
        };
    }
}
