using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests;

/// <summary>
/// 打席の IN/END 更新リクエスト。
/// </summary>
public class BayUpdateRequest
{
    /// <summary>転送番号。</summary>
    public int Number { get; set; }

    /// <summary>発着装置の設定名。</summary>
    [StringLength(255)]
    public string? Name { get; set; }

    /// <summary>自動発着装置を使用するか。</summary>
    public bool UseAutoSetter { get; set; }

    /// <summary>打席ランク ID。</summary>
    public int? BayRankId { get; set; }

    /// <summary>フロア ID。</summary>
    public int? FloorId { get; set; }

    /// <summary>施設 ID。</summary>
    public int? FacilityId { get; set; }

    /// <summary>自動装置ユニット ID。</summary>
    public int? AutoSetterUnitId { get; set; }

    /// <summary>会員 ID。</summary>
    public int? MemberId { get; set; }

    /// <summary>打席ステータス。</summary>
    public BayStatusType Status { get; set; }

    /// <summary>利き腕。</summary>
    public DominantArmType DominantArm { get; set; }

    /// <summary>ページ表示　X座標</summary>
    public decimal X { get; set; }

    /// <summary>ページ表示　Y座標</summary>
    public decimal Y { get; set; }

    /// <summary>予約入打開始日時。</summary>
    public DateTime? ReservedStartAt { get; set; }

    /// <summary>予約入打終了日時。</summary>
    public DateTime? ReservedEndAt { get; set; }

    /// <summary>入打時の実際の入打開始日時。</summary>
    public DateTime? StartAt { get; set; }

    /// <summary>入打時の実際の入打終了日時。</summary>
    public DateTime? EndAt { get; set; }

    /// <summary>打席の稼働時間（分）。</summary>
    public int? UsageSetMinute { get; set; }

    /// <summary>購入商品の種別。</summary>
    public BayRankProductType? ProductType { get; set; }

    /// <summary>購入したボール数。</summary>
    public int? BallBooking { get; set; }

    /// <summary>BOX投入済みボール数。</summary>
    public int? BallLaunched { get; set; }

    /// <summary>累計BOX投入済みボール数。</summary>
    [Range(0, int.MaxValue)]
    public int? BallLaunchedAccumulated { get; set; }

    /// <summary>会員以外の入場者か。</summary>
    public bool IsVisitor { get; set; }

    /// <summary>備考。</summary>
    [StringLength(255)]
    public string? Note { get; set; }

    /// <summary>IC カード ID。</summary>
    public int? IcCardId { get; set; }

    /// <summary>注文 ID。</summary>
    public int? OrderId { get; set; }

    /// <summary>連携コード。</summary>
    public string? RelationCode { get; set; }

    /// <summary>現金卓 ID。</summary>
    public int? CashTerminalId { get; set; }

    /// <summary>
    /// リクエストを Bay エンティティに変換する（全プロパティをそのままコピー）。
    /// </summary>
    public Bay ToBayPatch() => new()
    {
        Number = Number,
        Name = Name,
        UseAutoSetter = UseAutoSetter,
        BayRankId = BayRankId,
        FloorId = FloorId,
        FacilityId = FacilityId,
        AutoSetterUnitId = AutoSetterUnitId,
        MemberId = MemberId,
        Status = Status,
        DominantArm = DominantArm,
        X = X,
        Y = Y,
        ReservedStartAt = ReservedStartAt,
        ReservedEndAt = ReservedEndAt,
        StartAt = StartAt,
        EndAt = EndAt,
        UsageSetMinute = UsageSetMinute,
        ProductType = ProductType,
        BallBooking = BallBooking,
        BallLaunched = BallLaunched,
        BallLaunchedAccumulated = BallLaunchedAccumulated,
        IsVisitor = IsVisitor,
        Note = Note,
        IcCardId = IcCardId,
        OrderId = OrderId,
        RelationCode = RelationCode,
        CashTerminalId = CashTerminalId,
    };
}
