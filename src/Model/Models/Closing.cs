/*
 * Holds one closing record and computes its day-end totals from deposits, paid orders,
 * memberships, sale items and IC cards. Calculate is the entry point. It snapshots the inputs,
 * filters orders to countable paid ones, then fills the point balances, the payment-method
 * amounts, the member count and three child lists. Point balances carry forward from a previous
 * closing, so closings need to be calculated in date order for the balances to chain correctly.
 * Rerunning Calculate replaces the child lists rather than appending to them.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Net.Obmeno.LeisureStation.Domain.Models;
using Framework;
using Enums;
using Microsoft.EntityFrameworkCore;
using System.Text.Json.Serialization;

/// <summary>
/// The nullable amount and balance fields stay null until Calculate or the public helpers assign
/// them. Calculate does not touch LoanAmount, BallLaunched, ApproachMemberCount or ItemModified.
/// </summary>
public class Closing : Auditable
{
  [Key]
  [DatabaseGenerated( DatabaseGeneratedOption.Identity )]
  public int Id { get; set; }
  public DateTime ExecutedAt { get; set; }
  /// <summary>
  /// When set, this overrides ExecutedAt as the target day in Calculate. This lets a closing run on
  /// a later day still cover the right date.
  /// </summary>
  public DateOnly? ClosingOn { get; set; }
  public ClosingType ClosingType { get; set; }

  public int? FacilityId { get; set; }
  [ForeignKey("FacilityId")]
  [JsonIgnore]
  public virtual Facility? Facility { get; set; }

  public int? MonthlyClosingId { get; set; }
  [ForeignKey("MonthlyClosingId")]
  [JsonIgnore]
  public virtual MonthlyClosing? MonthlyClosing { get; set; }

  public int? StaffId { get; set; }
  [ForeignKey("StaffId")]
  public virtual Staff? Staff { get; set; }

  [StringLength(100)]
  public string? Weather { get; set; }
  [Precision( 18, 2 )]
  public decimal? MaxTemperature { get; set; }
  [Precision( 18, 2 )]
  public decimal? MinTemperature { get; set; }
  [Precision( 18, 2 )]
  public decimal LoanAmount { get; set; }

  [Precision( 18, 2 )]
  public decimal? CashAmount { get; set; }
  [Precision( 18, 2 )]
  public decimal? CreditAmount { get; set; }
  [Precision( 18, 2 )]
  public decimal? OnAccountAmount { get; set; }
  [Precision( 18, 2 )]
  public decimal? GiftCertificateAmount { get; set; }
  /// <summary>
  /// These collections start empty so the Make* methods can Clear and Add without null checks.
  /// </summary>
  public virtual ICollection<CashTerminalClosing> CashTerminalClosings { get; set; } = new List<CashTerminalClosing>();
  public virtual ICollection<ClosingVisitor> Visitors { get; set; } = new List<ClosingVisitor>();
  public virtual ICollection<ClosingSaleBySaleItem> SalesBySaleItem { get; set; } = new List<ClosingSaleBySaleItem>();
  public virtual ICollection<ClosingPointUsageBySaleItem> PointUsagesBySaleItem { get; set; } = new List<ClosingPointUsageBySaleItem>();
  public int BallLaunched { get; set; }
  public int MemberCount { get; set; }
  public int ApproachMemberCount { get; set; }
  [Precision( 18, 2 )]
  public decimal? PointBalance { get; set; }
  [Precision( 18, 2 )]
  public decimal? PremiumPointBalance { get; set; }
  [Precision( 18, 2 )]
  public decimal? MileagePointBalance { get; set; }
  [Precision( 18, 2 )]
  public decimal? TotalSalesAmount { get; set; }
  [Precision( 18, 2 )]
  public decimal? TotalTaxAmount { get; set; }
  [Precision( 18, 2 )]
  public decimal? TotalDiscountAmount { get; set; }
  public int DiscountCount { get; set; }
  public bool ItemModified { get; set; }
  /// <summary>
  /// 集計データ生成メソッド
  /// </summary>
  /// <param name="deposits">対象日に登録されたデポジット</param>
  /// <param name="orders">対象支払い日の支払いオーダー</param>
  /// <param name="previousClosing">前回の集計</param>
  /// <param name="memberships">来場者集計対象会員リスト</param>
  /// <param name="saleItems">集計対象商品リスト</param>
  /// <param name="icCards">メンバー数集計対象ICカードリスト</param>
  public void Calculate( 
 IEnumerable<Deposit> deposits, 
 IEnumerable<Order> orders, 
 Closing previousClosing, 
 IEnumerable<Membership> memberships,
 IEnumerable<SaleItem> saleItems,
 IEnumerable<IcCard> icCards )
  {
    // previousClosing is not checked here because CalculateBalances treats null as zero
    // carried-over balances.
    ArgumentNullException.ThrowIfNull( deposits );
    ArgumentNullException.ThrowIfNull( orders );
    ArgumentNullException.ThrowIfNull( memberships );
    ArgumentNullException.ThrowIfNull( saleItems );
    ArgumentNullException.ThrowIfNull( icCards );

    // 多重列挙を避けるため、リストとしてスナップショットする
    IReadOnlyList<Deposit> depositSnapshot = deposits as IReadOnlyList<Deposit> ?? deposits.ToList();
    // Orders are filtered once here and reused by every step below. CalculateAmount filters them
    // again, which is harmless because the filter gives the same result on an already-filtered
    // list.
    List<Order> paidOrders = orders
      .Where( static o => IsCountablePaidOrder( o ) )
      .ToList();

    IReadOnlyList<Membership> membershipsList = memberships as IReadOnlyList<Membership> ?? memberships.ToList();
    // Only IDs are kept, and duplicates collapse. The per-item tables receive a set, not the
    // SaleItem objects.
    HashSet<int> saleItemIdSet = saleItems.Select( s => s.Id ).ToHashSet();

    // 実行日と対象日が異なる場合に対応するため対象日を使用する
    DateOnly closingTargetDate = ClosingOn ?? DateOnly.FromDateTime( ExecutedAt );

    // The balance and amount steps write to disjoint properties. Each one filters deposits with
    // IsCountableForClosing on its own.
    CalculateBalances( previousClosing, depositSnapshot, paidOrders );
    CalculateAmount( depositSnapshot, paidOrders );

    // 対象日に発行されたICカードの枚数をメンバー数とする
    MemberCount = icCards.Count( ic => DateOnly.FromDateTime( ic.IssuedOn ) == closingTargetDate );
    // Visitors are built from memberships for the target date, together with the same paid orders
    // and deposits used for the totals.
    MakeVisitors( membershipsList, closingTargetDate, paidOrders, depositSnapshot );
    // 商品ごとの売上表を登録する
    MakeSalesBySaleItem( paidOrders, saleItemIdSet );
    // 商品ごとのポイント利用表を登録する
    MakePointUsagesBySaleItem( paidOrders, saleItemIdSet );
  }

  /// <summary>
  /// Closingに紐づくVisitorの一覧を作成する
  /// </summary>
  void MakeVisitors( IReadOnlyList<Membership> membershipList, DateOnly closingTargetDate, IReadOnlyList<Order> orderList, IReadOnlyList<Deposit> depositList )
  {
    IReadOnlyList<ClosingVisitor> closingVisitors = ClosingVisitor.BuildList( membershipList, closingTargetDate, orderList, depositList );
    // Clearing before adding makes Calculate replaceable. A second run yields the new list only
    // and does not double it.
    this.Visitors.Clear();
    foreach( ClosingVisitor closingVisitor in closingVisitors )
    {
      this.Visitors.Add( closingVisitor );
    }
  }

  /// <summary>
  /// Closingに紐づくSalesBySaleItemの一覧を作成する
  /// </summary>
  void MakeSalesBySaleItem( IReadOnlyList<Order> orderList, ISet<int> saleItemIdSet )
  {
    IReadOnlyList<ClosingSaleBySaleItem> closingSalesBySaleItems = ClosingSaleBySaleItem.BuildList( orderList, saleItemIdSet );
    this.SalesBySaleItem.Clear();
    foreach( ClosingSaleBySaleItem closingSaleBySaleItem in closingSalesBySaleItems )
    {
      this.SalesBySaleItem.Add( closingSaleBySaleItem );
    }
  }

  /// <summary>
  /// Closingに紐づくPointUsageBySaleItemの一覧を作成する
  /// </summary>
  void MakePointUsagesBySaleItem( IReadOnlyList<Order> orderList, ISet<int> saleItemIdSet )
  {
    IReadOnlyList<ClosingPointUsageBySaleItem> closingPointUsagesBySaleItems = ClosingPointUsageBySaleItem.BuildList( orderList, saleItemIdSet );
    this.PointUsagesBySaleItem.Clear();
    foreach( ClosingPointUsageBySaleItem closingPointUsageBySaleItem in closingPointUsagesBySaleItems )
    {
      this.PointUsagesBySaleItem.Add( closingPointUsageBySaleItem );
    }
  }

  /// <summary>
  /// デポジットで支払いをしていないオーダーでクレジット払い金額を合算
  /// また、デポジットで前受金した分はオーダーの[現金、クレジット、前残、商品券]が[0]になるので
  /// それらを集計用デポジットの支払いから取得して合算する。
  /// </summary>
  public void CalculateAmount( IEnumerable<Deposit> deposits, IEnumerable<Order> paidOrders )
  {
    ArgumentNullException.ThrowIfNull( deposits );
    ArgumentNullException.ThrowIfNull( paidOrders );

    // Only deposits that IsCountableForClosing accepts take part in any amount below.
    List<Deposit> depositForCalc = deposits
      .Where( d => d.IsCountableForClosing() )
      .ToList();
    // The filter is repeated because this method is public and may be called with unfiltered
    // orders.
    List<Order> paidOrderForCount = paidOrders
      .Where( static o => IsCountablePaidOrder( o ) )
      .ToList();

    List<Deposit> depositPaymentList = depositForCalc
      .Where( d => d.TransactionKind == DepositTransactionKind.Payment )
      .ToList();
    List<Deposit> depositRefundList = depositForCalc
      .Where( d => d.TransactionKind == DepositTransactionKind.Refund )
      .ToList();

    // Cash takes the closing cash portion of every countable deposit, both payments and refunds,
    // and adds cash-paid orders. Any refund sign is left to
    // GetPaymentCashPortionForFacilityClosing.
    decimal cashAmount =
      depositForCalc.Sum( static d => d.GetPaymentCashPortionForFacilityClosing() ) +
      paidOrderForCount
      .Where( static o => o.PaymentMethod == PaymentMethod.Cash )
      .Sum( static o => o.Amount );

    // Credit is deposit payments minus deposit refunds plus credit-card orders. For example, a
    // payment of 5000, a refund of 1000 and a credit order of 2000 give 6000.
    decimal creditAmount =
      depositPaymentList.Sum( static d => d.CreditAmount ) -
      depositRefundList.Sum( static d => d.CreditAmount ) +
      paidOrderForCount
      .Where( static o => o.PaymentMethod == PaymentMethod.CreditCard )
      .Sum( static o => o.Amount );//クレジット（支払い）

    decimal onAccountAmount = paidOrderForCount
      .Where( static o => o.PaymentMethod == PaymentMethod.OnAccount )
      .Sum( static o => o.Amount );

    // Gift certificates follow the same payment minus refund plus orders rule as credit.
    // On-account, above, comes from orders alone.
    decimal giftCertificateAmount =
      depositPaymentList.Sum( static d => d.GiftCertificateAmount ) -
      depositRefundList.Sum( static d => d.GiftCertificateAmount ) +
      paidOrderForCount
      .Where( static o => o.PaymentMethod == PaymentMethod.GiftCertificate )
      .Sum( static o => o.Amount );

    CashAmount = cashAmount;
    CreditAmount = creditAmount;
    OnAccountAmount = onAccountAmount;
    GiftCertificateAmount = giftCertificateAmount;

    // Every part is non-null at this point, so the total is always a number, 0 when there is no
    // input.
    TotalSalesAmount = cashAmount + creditAmount + onAccountAmount + giftCertificateAmount;

    // Discounts add countable orders to deposit payments only. Refund deposits are neither added
    // nor subtracted.
    TotalDiscountAmount =
      paidOrderForCount.Sum( static o => o.DiscountAmount ) +
      depositPaymentList.Sum( static d => d.DiscountAmount );

    // Counts entries, not amounts. An order with a discount of 300 and a deposit with a discount
    // of 0 give a DiscountCount of 1.
    DiscountCount =
      paidOrderForCount.Count( static o => o.DiscountAmount > 0 ) +
      depositPaymentList.Count( static d => d.DiscountAmount > 0 );
  }

  /// <summary>
  /// 売上・ポイント対象となる支払済みオーダーか（<see cref="Calculate"/> と共通）。
  /// </summary>
  /// <remarks>IsDeleted==false と IsDeleted==null の両方を対象に含める。</remarks>
  private static bool IsCountablePaidOrder( Order o ) =>
    o.Status == OrderStatus.Paid && (o.IsDeleted == false || o.IsDeleted == null);

  /// <summary>
  /// *Balanceをデポジットに対し集計する。
  /// オーダー[支払方法がチャージの物（Orderには0として登録されている）]の使用ポイントをデポジットの使用ポイントから引き算する
  /// </summary>
  /// <param name="previousClosing">前日の集計。ポイント・マイレージ残高の繰越に使用する</param>
  /// <param name="deposits">対象期間中のデポジットのリスト</param>
  /// <param name="paidOrders">対象期間中のオーダーのリスト</param>
  public void CalculateBalances( Closing previousClosing, IEnumerable<Deposit> deposits, IEnumerable<Order> paidOrders )
  {
    ArgumentNullException.ThrowIfNull( deposits );
    ArgumentNullException.ThrowIfNull( paidOrders );

    List<Deposit> depositForCalc = deposits
      .Where( d => d.IsCountableForClosing() )
      .ToList();
    // Avoids re-enumerating the caller's sequence, because it is read twice below.
    IReadOnlyList<Order> paidOrderList = paidOrders as IReadOnlyList<Order> ?? paidOrders.ToList();

    // Only orders paid by charge reduce the point balances. Other paid orders affect only mileage.
    List<Order> chargedOrderList = paidOrderList
      .Where( o => o.PaymentMethod == PaymentMethod.Charged )
      .ToList();//チャージで支払ったオーダー（デポジットの作成に関わるオーダー）

    List<Deposit> depositPaymentList = depositForCalc
      .Where( d => d.TransactionKind == DepositTransactionKind.Payment )
      .ToList();


    //前日のポイント残高を継承
    decimal? previousClosingPointBalance = previousClosing?.PointBalance ?? 0;
    // A null previous closing, or a null balance on it, carries over as 0.
    decimal? previousClosingPremiumPointBalance = previousClosing?.PremiumPointBalance ?? 0;
    decimal? previousClosingMileagePointBalance = previousClosing?.MileagePointBalance ?? 0;

    //ポイント・マイレージ残高の計算
    PointBalance = ( previousClosingPointBalance ) + depositPaymentList.Sum( d => (decimal)d.Point ) - chargedOrderList.Sum( o => o.UsedPoint ?? 0 );
    // Works like PointBalance. For example, a previous balance of 100 plus 50 from deposit
    // payments minus 30 used on charged orders gives 120.
    PremiumPointBalance = ( previousClosingPremiumPointBalance ) + depositPaymentList.Sum( d => d.PremiumPoint ) - chargedOrderList.Sum( o => o.UsedPremiumPoint ?? 0 );
    // Mileage grows from deposit payments and from mileage issued on every paid order passed in.
    // Nothing here subtracts from it.
    MileagePointBalance = ( previousClosingMileagePointBalance ) + depositPaymentList.Sum( d => (decimal)d.Mileage ) + paidOrderList.Sum( o => (decimal)o.IssuedMileage );
  }
}
