/*
 * Gathers a store closing's input and builds a Closing entity with four child collections.
 * ToClosing does not parse the ClosingOn string or read the clock. It takes an already parsed date
 * and the execution time as arguments, so parsing has to happen before the call. FacilityId must
 * be positive when ToClosing runs. Each child request becomes an entity through its own ToEntity
 * and is appended in list order.
 */
using System;
using System.Collections.Generic;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    /// <summary>店舗締めのリクエスト</summary>
    public class StoreClosingRequest
    {
        //基本
        public int? FacilityId { get; set; }

        /// <summary>精算日（ユーザー入力。yyyy/MM/dd など <see cref="System.DateOnly.TryParse(string, out DateOnly)"/> で解釈できる形式）</summary>
        public string ClosingOn { get; set; } = "";

        /// <summary>精算種別（実態は <see cref="ClosingType"/> の整数値のシリアライズ）</summary>
        public int ClosingType { get; set; }

        /// <summary>精算担当者コード（HD は職員コード）</summary>
        public int? StaffId { get; set; }

        /// <summary>貸出金(通貨単位)</summary>
        public decimal LoanAmount { get; set; }

        //天気
        public string? Weather { get; set; }

        /// <summary>最高気温</summary>
        public decimal? MaxTemperature { get; set; }

        /// <summary>最低気温</summary>
        public decimal? MinTemperature { get; set; }

        /// <summary>クレジット</summary>
        public decimal? CreditAmount { get; set; }

        //現金
        public decimal? CashAmount { get; set; }

        //施設配下のターミナルとの突き合わせ

        /// <summary>掛売り</summary>
        public decimal? OnAccountAmount { get; set; }
        /// <summary>ギフト券</summary>
        public decimal? GiftCertificateAmount { get; set; }

        //入力や計算で得るもの

        /// <summary>会員の利用者数</summary>
        public int MemberCount { get; set; }

        // ※現状c_g_closingの項目「会員入場者数」にはゲストを除く全会員が入っている。混乱の元なので集計対象は会員カードを利用した会員の数を数えて統一している

        //会員統計
        /// <summary>店内ポイント使用残高</summary>
        public decimal? PremiumPointBalance { get; set; }

        //会員統計
        /// <summary>Grand Prix使用残高</summary>
        public decimal? PointBalance { get; set; }

        //会員統計
        /// <summary>国内外ポイント使用残高</summary>
        public decimal? MileagePointBalance { get; set; }


        /// <summary>
        /// D=>収入シートへ出力 / X=>打席統計入力へ出力
        /// </summary>
        public int BallLaunched { get; set; }

        // ※接近：ビジターにも会員にも打っていない人が紛れる。現場運用の手数に注意
        public int ApproachMemberCount { get; set; }

        //本日売上
        public int? TotalSalesAmount { get; set; }

        //控除消費税
        public int? TotalTaxAmount { get; set; }


        /// <summary>
        /// Child lists start empty, so a request without terminal, visitor or sales lines still
        /// converts, just with no child rows.
        /// </summary>
        public IList<CashTerminalClosingWriteRequest> CashTerminalClosings { get; set; } = new List<CashTerminalClosingWriteRequest>();
        public IList<ClosingVisitorWriteRequest> Visitors { get; set; } = new List<ClosingVisitorWriteRequest>();
        public IList<ClosingSaleBySaleItemWriteRequest> SalesBySaleItem { get; set; } = new List<ClosingSaleBySaleItemWriteRequest>();

        /// <summary>
        /// Point usage per product is the fourth child collection copied by ToClosing.
        /// </summary>
        public IList<ClosingPointUsageBySaleItemWriteRequest> PointUsagesBySaleItem { get; set; } = new List<ClosingPointUsageBySaleItemWriteRequest>();

        /// <summary>
        /// The closingOn argument, not the ClosingOn string property, sets the date. executedAtUtc
        /// is stored as ExecutedAt.
        /// </summary>
        public Closing ToClosing(DateOnly closingOn, DateTime executedAtUtc)
        {
            // Null, 0 and negative ids all throw; FacilityId 0, for example, fails before any
            // entity is created.
            if (FacilityId is not { } facilityId || facilityId <= 0)
            {
                // Message names the precondition so a caller can see the facility must be resolved
                // first.
                throw new InvalidOperationException(
                    "FacilityId must be set to a positive value before calling ToClosing.");
            }

            // ClosingType is cast straight from its integer to the enum. Amounts, counts and
            // balances are copied unchanged and not recomputed from the child lines.
            var closing = new Closing
            {
                ExecutedAt = executedAtUtc,
                ClosingOn = closingOn,
                ClosingType = (ClosingType)ClosingType,
                FacilityId = facilityId,
                StaffId = StaffId,
                Weather = Weather,
                MaxTemperature = MaxTemperature,
                MinTemperature = MinTemperature,
                LoanAmount = LoanAmount,
                MemberCount = MemberCount,
                PremiumPointBalance = PremiumPointBalance,
                PointBalance = PointBalance,
                MileagePointBalance = MileagePointBalance,
                BallLaunched = BallLaunched,
                ApproachMemberCount = ApproachMemberCount,
                TotalSalesAmount = TotalSalesAmount,
                TotalTaxAmount = TotalTaxAmount,
                CashAmount = CashAmount,
                CreditAmount = CreditAmount,
                OnAccountAmount = OnAccountAmount,
                GiftCertificateAmount = GiftCertificateAmount,
            };

            // Each cash terminal request adds one row to the closing's terminal list.
            foreach (var child in CashTerminalClosings)
            {
                closing.CashTerminalClosings.Add(child.ToEntity());
            }

            // Each visitor request adds one visitor row.
            foreach (var child in Visitors)
            {
                closing.Visitors.Add(child.ToEntity());
            }            
            
            // Each per-product sales request adds one sales row.
            foreach (var child in SalesBySaleItem)
            {
                closing.SalesBySaleItem.Add(child.ToEntity());
            }
            
            // Each per-product point usage request adds one usage row.
            foreach (var child in PointUsagesBySaleItem)
            {
                closing.PointUsagesBySaleItem.Add(child.ToEntity());
            }

            // The closing is returned unsaved with all children attached.
            return closing;
        }
    }
}
