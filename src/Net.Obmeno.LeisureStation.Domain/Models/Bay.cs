/*
 * Maps one driving-range bay as a persisted entity: its fixed layout and attributes, the live
 * session (start time, booked minutes, ball counts, member, order) and a temporary hold owned by
 * one cash terminal, plus unmapped check-in values kept only in memory. While a check-in is in
 * progress, the Pending and Scheduled properties collect the choices, and
 * CreateCheckInPendingUsage copies them with the session fields into a new BayUsage. At checkout,
 * read GetTotalBallLaunchedForCheckout before ClearBallLaunchedSessionForCheckout, because the
 * clear discards both counters. Before an update, call IsTemporaryHoldUpdateAllowed. SwapWith
 * moves one session to another bay and repoints the given BayUsage records, and overtime is worked
 * out from StartAt plus UsageSetMinute against the local clock.
 */
using System.Text.Json.Serialization;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Framework;

namespace Net.Obmeno.LeisureStation.Domain.Models;

/// <summary>
/// 打席
/// </summary>
public class Bay : Auditable
{
    /// <summary>
    /// ID
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// 打席番号
    /// </summary>
    public int Number { get; set; }

    /// <summary>
    /// 名称
    /// </summary>
    [StringLength(255)]
    public string? Name { get; set; }

    /// <summary>
    /// 自動ティアップ使用有無
    /// </summary>
    public bool UseAutoSetter { get; set; }

    /// <summary>
    /// 利き手
    /// </summary>
    public DominantArmType DominantArm { get; set; }

    /// <summary>
    /// Ｘ座標
    /// </summary>
    [Precision(18, 6)]
    public decimal X { get; set; }

    /// <summary>
    /// Ｙ座標
    /// </summary>
    [Precision(18, 6)]
    public decimal Y { get; set; }

    /// <summary>
    /// 予約開始日時
    /// </summary>
    public DateTime? ReservedStartAt { get; set; }

    /// <summary>
    /// 予約終了日時
    /// </summary>
    public DateTime? ReservedEndAt { get; set; }

    /// <summary>
    /// 使用開始時刻
    /// </summary>
    public DateTime? StartAt { get; set; }

    /// <summary>
    /// 使用終了時刻
    /// </summary>
    public DateTime? EndAt { get; set; }

    /// <summary>
    /// 使用時間設定（分）
    /// </summary>
    public int? UsageSetMinute { get; set; }

    /// <summary>
    /// 商品区分（ConfigurationのEnum参照）
    /// </summary>
    public BayRankProductType? ProductType { get; set; }

    /// <summary>
    /// ボール数（予約）
    /// </summary>
    public int? BallBooking { get; set; }

    /// <summary>
    /// ボール数（お打ちになったボールの数）
    /// </summary>
    public int? BallLaunched { get; set; }

    /// <summary>
    /// ボール数（加算済みのお打ち数の累計）
    /// </summary>
    public int? BallLaunchedAccumulated { get; set; }

    /// <summary>
    /// 訪問者打席
    /// </summary>
    public bool IsVisitor { get; set; }

    #region 参照、外部キー
    /// <summary>
    /// 打席ランク
    /// </summary>
    public int? BayRankId { get; set; }

    /// <summary>
    /// 打席ランク
    /// </summary>
    [ForeignKey("BayRankId")]
    public virtual BayRank? BayRank { get; set; }

    /// <summary>
    /// 施設ID（削除時に値は消さず、参照は外す）
    /// </summary>
    [ForeignKey("Facility")]
    public int? FacilityId { get; set; }

    /// <summary>
    /// 施設
    /// </summary>
    public Facility? Facility { get; set; }

    /// <summary>
    /// フロアID
    /// </summary>
    [ForeignKey("Floor")]
    public int? FloorId { get; set; }

    /// <summary>
    /// フロア
    /// </summary>
    public virtual Floor? Floor { get; set; }

    /// <summary>
    /// 自動ティアップユニットID
    /// </summary>
    [ForeignKey("AutoSetterUnit")]
    public int? AutoSetterUnitId { get; set; }

    /// <summary>
    /// 自動ティアップユニット
    /// </summary>
    public virtual AutoSetterUnit? AutoSetterUnit { get; set; }

    /// <summary>
    /// 会員ID
    /// </summary>
    [ForeignKey("Member")]
    public int? MemberId { get; set; }

    /// <summary>
    /// 会員
    /// </summary>
    public virtual Member? Member { get; set; }

    /// <summary>
    /// ICカードID
    /// </summary>
    [ForeignKey("IcCard")]
    public int? IcCardId { get; set; }

    /// <summary>
    /// ICカード
    /// </summary>
    public virtual IcCard? IcCard { get; set; }

    /// <summary>
    /// 注文ID
    /// </summary>
    [ForeignKey("Order")]
    public int? OrderId { get; set; }

    /// <summary>
    /// 注文
    /// </summary>
    public virtual Order? Order { get; set; }

    /// <summary>
    /// 使用記録グループの相関コード（BayUsage.RelationCode と同じ UUID）
    /// 同一会員・セッションで打席変更した際、変更前後の履歴を再印刷で束ねるために使う
    /// </summary>
    public string? RelationCode { get; set; }
    #endregion

    #region 打席の注意事項

    /// <summary>
    /// 打席の注意事項
    /// </summary>
    [StringLength(255)]
    public string? Note { get; set; }
    #endregion

    #region 入出金端末による仮押さえ（予約）
    /// <summary>
    /// 仮押さえを実施した入出金端末ID
    /// </summary>
    public int? CashTerminalId { get; set; }

    /// <summary>
    /// 仮押さえを実施した入出金端末
    /// </summary>
    [ForeignKey("CashTerminalId")]
    [JsonIgnore]
    public virtual CashTerminal? CashTerminal { get; set; }
    #endregion

    #region 利用状況
    /// <summary>
    /// 状態
    /// </summary>
    public BayStatusType Status { get; set; } = BayStatusType.Available;

    /// <summary>
    /// 現在の利用・チェックイン情報（BayUsage）
    /// </summary>
    [NotMapped]
    public BayUsage? CurrentBayUsage { get; set; }
    #endregion

    #region チェックイン状態の仮計算値（DB非永続化）
    /// <summary>
    /// チェックイン中に選択されたICカード番号（BayUsage.IcCardNumber への転記元）
    /// </summary>
    [NotMapped]
    [JsonIgnore]
    public string? PendingIcCardNumber { get; set; }

    /// <summary>
    /// チェックイン中に選択された利用区分（BayUsage.Type への転記元）
    /// </summary>
    [NotMapped]
    [JsonIgnore]
    public BayUsageType PendingBayUsageType { get; set; }

    /// <summary>
    /// チェックイン中に入力された利用開始予定（BayUsage.ReservedStartAt への転記元）
    /// </summary>
    [NotMapped]
    [JsonIgnore]
    public DateTime? ScheduledStartAt { get; set; }

    /// <summary>
    /// チェックイン中に入力された利用終了予定時刻（BayUsage.ReservedEndAt への転記元）
    /// </summary>
    [NotMapped]
    [JsonIgnore]
    public DateTime? ScheduledEndAt { get; set; }

    /// <summary>
    /// 予約チェックイン中の入出金端末登録注文ID（BayUsage.OrderId への転記元）
    /// </summary>
    [NotMapped]
    [JsonIgnore]
    public int? PendingOrderId { get; set; }

    /// <summary>
    /// 現在の利用・クラブ預かり情報が存在するか
    /// </summary>
    [NotMapped]
    [JsonIgnore]
    public bool HasCurrentBayUsage =>
        Status is BayStatusType.InUse or BayStatusType.WaitingToExit or BayStatusType.WaitingToStart;

    /// <summary>
    /// 利用時間超過しているか
    /// </summary>
    [NotMapped]
    [JsonIgnore]
    public bool IsOverTime => OvertimeElapsedMinutes > 0;

    /// <summary>
    /// 現在時刻から見た超過経過分（超過していない場合は 0）
    /// </summary>
    [NotMapped]
    [JsonIgnore]
    public int OvertimeElapsedMinutes
    {
        // Recomputed on every read from DateTime.Now, so two reads of this property, or of
        // IsOverTime, can give different results.
        get
        {
            // Without a start time or a booked length there is no planned end, so the bay never
            // counts as overtime.
            if (!TryGetPlannedEndAt(out var plannedEndAt)) return 0;

            // Elapsed time is measured against local wall-clock time, so StartAt must be in the
            // same local basis for the result to mean anything.
            var elapsed = DateTime.Now - plannedEndAt;
            // Before the planned end, or exactly at it, the result is zero rather than a negative
            // number.
            if (elapsed.TotalMinutes <= 0) return 0;

            // Partial minutes are dropped. For example, with StartAt 10:00, UsageSetMinute 60 and
            // now 11:02:40, the elapsed time is 2.67 minutes, which gives 2. For the first 59
            // seconds past the end the result is 0, so IsOverTime stays false.
            return (int)Math.Floor(elapsed.TotalMinutes);
        }
    }

    /// <summary>
    /// Gives the planned end time, and only succeeds when both StartAt and UsageSetMinute are set.
    /// </summary>
    private bool TryGetPlannedEndAt(out DateTime plannedEndAt)
    {
        // The out parameter must be assigned even on the false path. Callers must ignore this
        // default value when false is returned.
        plannedEndAt = default;

        if (!StartAt.HasValue || !UsageSetMinute.HasValue) return false;

        // For example, a StartAt of 10:00 with UsageSetMinute 45 gives a planned end of 10:45.
        plannedEndAt = StartAt.Value.AddMinutes(UsageSetMinute.Value);
        return true;
    }
    #endregion

    /// <summary>
    /// 精算レシートで使うお打ち数（履歴の加算済み合計＋セッション内プラスドット分）
    /// </summary>
    public int GetTotalBallLaunchedForCheckout() => (BallLaunchedAccumulated ?? 0) + (BallLaunched ?? 0);

    /// <summary>
    /// 精算完了時にお打ち数の未処理値をクリアする（履歴には移さない）
    /// </summary>
    public void ClearBallLaunchedSessionForCheckout()
    {
        // Both counters go to null, which GetTotalBallLaunchedForCheckout treats as 0. Read the
        // total first, because nothing here saves it.
        BallLaunchedAccumulated = null;
        BallLaunched = null;
    }

    /// <summary>
    /// 打席表示用の会員・支払スナップショットをクリアする（返金・再利用で前伝票の Order が残らないようにする）
    /// </summary>
    public void ResetOperationalSession()
    {
        // Clears only the session snapshot. Status, IcCardId, RelationCode, CashTerminalId, Note,
        // ReservedStartAt/ReservedEndAt and both ball-launched counters are left as they are, so
        // callers must reset those separately if needed.
        OrderId = null;
        MemberId = null;
        BallBooking = null;
        UsageSetMinute = null;
        StartAt = null;
        EndAt = null;
        ProductType = null;
        IsVisitor = false;
    }

    /// <summary>
    /// 4-step チェックイン完走後に作成する「チェックイン前」利用記録のテンプレートを返す
    /// </summary>
    public BayUsage CreateCheckInPendingUsage() =>
        new()
        {
            BayId = Id,
            MemberId = MemberId,
            IcCardNumber = PendingIcCardNumber,
            Status = BayUsageStatus.CheckInPending,
            Type = PendingBayUsageType,
            ProductType = ProductType,
            MinuteBooking = UsageSetMinute,
            BallBooking = BallBooking,
            BallLaunched = BallLaunched,
            ReservedStartAt = ScheduledStartAt,
            ReservedEndAt = ScheduledEndAt,
            OrderId = PendingOrderId,
            IsVisitor = IsVisitor,
            Note = Note,
        };

    /// <summary>
    /// 別の入出金端末による仮押さえで 打席の利用予約が上書きされないか
    /// </summary>
    /// <param name="requestingCashTerminalId">更新を実行する入出金端末ID（未指定・他端末の場合は拒否）</param>
    /// <param name="rejectionMessage">許可時は null、拒否時は理由</param>
    /// <returns>更新可能な場合 true</returns>
    public bool IsTemporaryHoldUpdateAllowed(int? requestingCashTerminalId, out string? rejectionMessage)
    {
        // Set first so that every path returning true leaves the message null.
        rejectionMessage = null;
        // Only a bay in TemporaryHold status is restricted. In any other status, any caller may
        // update it.
        if (Status != BayStatusType.TemporaryHold) return true;
        // A hold with no owning terminal recorded places no restriction on updates.
        if (!CashTerminalId.HasValue) return true;
        // A matching terminal ID is the only way through when the hold has an owner. A null
        // requesting ID is rejected.
        if (requestingCashTerminalId.HasValue && requestingCashTerminalId.Value == CashTerminalId.Value)
        {
            return true;
        }

        // The reason is handed back to the caller for display, and false tells it not to apply the
        // update.
        rejectionMessage =
            "この打席は別の入出金端末で仮押さえ中です。仮押さえ中は、紐づく端末からのみ更新できます。";
        return false;
    }

    /// <summary>
    /// 打席に選択した値を設定
    /// </summary>
    public void ApplyUpdateFrom(Bay source)
    {
        // A null source throws ArgumentNullException before any field is touched, so the bay is
        // never left half-updated.
        ArgumentNullException.ThrowIfNull(source);

        // Copies the persisted scalar fields, including Status and CashTerminalId. It does not
        // copy Id, navigation properties, or the unmapped Pending and Scheduled values, so related
        // entities are resolved through the copied foreign key IDs.
        Number = source.Number;
        Name = source.Name;
        UseAutoSetter = source.UseAutoSetter;
        BayRankId = source.BayRankId;
        FloorId = source.FloorId;
        FacilityId = source.FacilityId;
        AutoSetterUnitId = source.AutoSetterUnitId;
        MemberId = source.MemberId;
        Status = source.Status;
        DominantArm = source.DominantArm;
        X = source.X;
        Y = source.Y;
        ReservedStartAt = source.ReservedStartAt;
        ReservedEndAt = source.ReservedEndAt;
        StartAt = source.StartAt;
        EndAt = source.EndAt;
        UsageSetMinute = source.UsageSetMinute;
        ProductType = source.ProductType;
        BallBooking = source.BallBooking;
        BallLaunched = source.BallLaunched;
        BallLaunchedAccumulated = source.BallLaunchedAccumulated;
        IsVisitor = source.IsVisitor;
        Note = source.Note;
        IcCardId = source.IcCardId;
        OrderId = source.OrderId;
        RelationCode = source.RelationCode;
        CashTerminalId = source.CashTerminalId;
    }

    /// <summary>
    /// 使用状態などをそのままに会員のみ入替（利用記録の BayId を付け替え）
    /// </summary>
    public void SwapWith(Bay destination, BayUsage? usageOnThis, BayUsage? usageOnDestination)
    {
        // Throws for a null destination, and for two bays with the same Id. Two unsaved bays that
        // both have Id 0 are rejected as well.
        ArgumentNullException.ThrowIfNull(destination);
        if (Id == destination.Id)
        {
            throw new ArgumentException("同じ打席同士では交換できません。", nameof(destination));
        }

        // Each usage record is repointed to the bay its session is moving to. A null usage is
        // simply skipped.
        if (usageOnThis != null) usageOnThis.BayId = destination.Id;
        if (usageOnDestination != null) usageOnDestination.BayId = Id;

        // Both totals are captured before any field changes, because BallLaunched is cleared
        // below. IcCardId, RelationCode, CashTerminalId and the bay's fixed attributes are not
        // swapped.
        var launchedOnThis = (BallLaunchedAccumulated ?? 0) + (BallLaunched ?? 0);
        var launchedOnDestination = (destination.BallLaunchedAccumulated ?? 0) + (destination.BallLaunched ?? 0);

        (destination.Status, Status) = (Status, destination.Status);
        (destination.MemberId, MemberId) = (MemberId, destination.MemberId);
        (destination.PendingIcCardNumber, PendingIcCardNumber) = (PendingIcCardNumber, destination.PendingIcCardNumber);
        (destination.PendingBayUsageType, PendingBayUsageType) = (PendingBayUsageType, destination.PendingBayUsageType);
        (destination.ProductType, ProductType) = (ProductType, destination.ProductType);
        (destination.UsageSetMinute, UsageSetMinute) = (UsageSetMinute, destination.UsageSetMinute);

        (destination.BallBooking, BallBooking) = (BallBooking, destination.BallBooking);
        // Each bay's session count is already included in the totals captured above. Clearing it
        // here, rather than swapping it, prevents those balls from being counted twice.
        BallLaunched = null;
        destination.BallLaunched = null;

        (destination.ScheduledStartAt, ScheduledStartAt) = (ScheduledStartAt, destination.ScheduledStartAt);
        (destination.ScheduledEndAt, ScheduledEndAt) = (ScheduledEndAt, destination.ScheduledEndAt);
        (destination.ReservedStartAt, ReservedStartAt) = (ReservedStartAt, destination.ReservedStartAt);
        (destination.ReservedEndAt, ReservedEndAt) = (ReservedEndAt, destination.ReservedEndAt);
        (destination.StartAt, StartAt) = (StartAt, destination.StartAt);
        (destination.EndAt, EndAt) = (EndAt, destination.EndAt);
        (destination.PendingOrderId, PendingOrderId) = (PendingOrderId, destination.PendingOrderId);
        (destination.OrderId, OrderId) = (OrderId, destination.OrderId);
        (destination.IsVisitor, IsVisitor) = (IsVisitor, destination.IsVisitor);
        (destination.Note, Note) = (Note, destination.Note);

        // Each bay gets the other's combined total. For example, this bay with 100 accumulated
        // plus 20 launched and a destination with 30 accumulated and nothing launched end up with
        // 30 and 120, and BallLaunched is null on both.
        BallLaunchedAccumulated = launchedOnDestination;
        destination.BallLaunchedAccumulated = launchedOnThis;
    }
}
