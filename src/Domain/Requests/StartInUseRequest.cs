/*
 * Holds the input for putting a bay into use, and ApplyToBay writes it onto a Bay entity. Almost
 * every field is overwritten, so a value left out of the request clears what the bay held.
 * PendingOrderId is the exception: it keeps its existing value when OrderId is null. ApplyToBay
 * checks neither the bay's previous status nor the range attributes; those apply only if the
 * request was validated first.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    /// <summary>
    /// 打席「使用中開始」操作（基本画面2-2「使用開始」相当）
    /// </summary>
    public class StartInUseRequest
    {
        /// <summary>会員ID（会員特定ボタン押下後のみ）</summary>
        public int? MemberId { get; set; }

        /// <summary>ICカード番号（団体客受付等で「IC」記載がある打席）</summary>
        [StringLength(50)]
        public string? IcCardNumber { get; set; }

        /// <summary>利用種別</summary>
        [Required]
        public BayUsageType Type { get; set; }

        /// <summary>プロダクト種別（ランクプライベートレッスンは 2時間/3時間をここで指定。ランク個人レッスンは使用しない）</summary>
        public BayRankProductType? ProductType { get; set; }

        /// <summary>利用分数（残り分に説明。簡易チェックインのみの場合は<see cref="UsageSetMinute"/>が優先される）</summary>
        [Range(0, int.MaxValue)]
        public int? MinuteBooking { get; set; }

        /// <summary>ボール数（簡易チェックインのみの場合は<see cref="BallLaunched"/>が優先される）</summary>
        [Range(0, int.MaxValue)]
        public int? BallBooking { get; set; }

        /// <summary>現場スタッフが把握している時刻（予約画面の予約日時とは別）</summary>
        public DateTime? ScheduledStartAt { get; set; }

        /// <summary>現場スタッフが把握している終了時刻</summary>
        public DateTime? ScheduledEndAt { get; set; }

        /// <summary>使用開始時刻（使用中で特に指定が無い WEB 予約経由などは WEB 側で指定され、それ以外はサーバーで補う）</summary>
        public DateTime? ReservedStartAt { get; set; }

        /// <summary>使用予定終了時刻</summary>
        public DateTime? ReservedEndAt { get; set; }

        /// <summary>使用開始時刻（使用中で特に指定が無い WEB 予約経由などは WEB 側で指定され、それ以外はサーバーで補う）</summary>
        public DateTime? StartAt { get; set; }

        /// <summary>終了時刻</summary>
        public DateTime? EndAt { get; set; }

        /// <summary>利用させた時間の分数（打席利用テーブル「使用設定分」。 簡易チェックインの場合に使用。 基本画面2-5の「使用設定分」と対応し、入力時はここへ保存する）</summary>
        [Range(0, int.MaxValue)]
        public int? UsageSetMinute { get; set; }

        /// <summary>実際に発射したボールの数（簡易チェックインのときに入力。<see cref="UsageSetMinute"/> と対で使用。使用中 2-5 の「ボール」はここへ保存する）</summary>
        [Range(0, int.MaxValue)]
        public int? BallLaunched { get; set; }

        /// <summary>打席利用と注文（伝票）を紐付ける。夜間営業などで打席利用のみ先に作ったあと伝票だけ発行したとき、後から設定する。 <c>null</c> なら紐付けを変更しない。</summary>
        public int? OrderId { get; set; }

        /// <summary>ビジター利用か（基本画面【ビジター利用】ボタン）</summary>
        public bool IsVisitor { get; set; }

        /// <summary>備考</summary>
        [StringLength(1024)]
        public string? Note { get; set; }

        /// <summary>指定のあった項目のみ上書き（ドメイン単体テスト用）</summary>
        public void ApplyToBay(Bay bay)
        {
            // A null bay throws before any field is changed.
            ArgumentNullException.ThrowIfNull(bay);
            // Status becomes InUse whatever it was before.
            bay.Status = BayStatusType.InUse;
            bay.MemberId = MemberId;
            // IC card number and usage type go into pending fields, not final usage fields.
            bay.PendingIcCardNumber = IcCardNumber;
            bay.PendingBayUsageType = Type;
            bay.ScheduledStartAt = ScheduledStartAt;
            bay.ScheduledEndAt = ScheduledEndAt;
            // OrderId null with an existing PendingOrderId of 42 keeps 42; OrderId 7 replaces it
            // with 7.
            bay.PendingOrderId = OrderId ?? bay.PendingOrderId;
            bay.ReservedStartAt = ReservedStartAt;
            bay.ReservedEndAt = ReservedEndAt;
            // Start and end times are copied as given; null clears them and nothing is filled in
            // here.
            bay.StartAt = StartAt;
            bay.EndAt = EndAt;
            // UsageSetMinute wins over MinuteBooking. Null and 60 store 60; 30 and 60 store 30.
            bay.UsageSetMinute = UsageSetMinute ?? MinuteBooking;
            bay.ProductType = ProductType;
            // Ball counts have no fallback between them; booked and launched balls are stored
            // separately.
            bay.BallBooking = BallBooking;
            bay.BallLaunched = BallLaunched;
            bay.IsVisitor = IsVisitor;
            // Note is replaced, and null clears it.
            bay.Note = Note;
        }
    }
}
