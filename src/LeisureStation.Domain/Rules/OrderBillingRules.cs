using System.Linq.Expressions;
using Net.Obmeno.LeisureStation.Domain.Enums;
using Net.Obmeno.LeisureStation.Domain.Models;

namespace Net.Obmeno.LeisureStation.Domain.Rules;

/// <summary>
/// 注文・簡易チェックイン・会計に関する業務ルールです。
/// </summary>
public static class OrderBillingRules
{
    /// <summary>
    /// 指定した商品が「ツケ払い＋ボール貸出」かを判定します。
    /// </summary>
    /// <param name="saleItem">判定対象の商品。属性の妥当性整合（違法な組み合わせの初期値化など）は呼び出し元で担保する前提です。</param>
    /// <returns>ボール貸出として扱う場合は <c>true</c>。</returns>
    public static bool IsPayLaterBallLending(SaleItem? saleItem)
    {
        // 許容範囲内の引数（内部利用）; ユーザー入力・公開 API由来の ID を渡す経路では、呼び出し元で null 検証して ArgumentNullException / 404 等に変換すること。
        ArgumentNullException.ThrowIfNull(saleItem);

        return saleItem.IsPayLaterBallLending();
    }

    /// <summary>
    /// ドメインモデル <c>SaleItem</c> に対し <see cref="IsPayLaterBallLending"/> と同義の SQL 述語として LINQ に渡すための式です。
    /// 属性の完全性・論理的矛盾の抑止は呼び出し元（モデル層）で担保し、本モジュールでは再チェックしません。
    /// </summary>
    public static Expression<Func<SaleItem, bool>> IsPayLaterBallLendingSaleItemExpression => SaleItem.IsPayLaterBallLendingExpression;

    /// <summary>
    /// 簡易チェックインで明細に保存する数量を解決します。ツケ払い＋ボール貸出の場合は常に <c>0</c>、それ以外は申請数量（川レーン等のサーバー補完後）のまま。
    /// </summary>
    /// <param name="saleItem">行の商品。</param>
    /// <param name="requestedQuantity">クライアントが送った数量。</param>
    /// <returns>保存してよい数量。</returns>
    public static int ResolveCheckInPersistedQuantity(SaleItem saleItem, int requestedQuantity)
    {
        ArgumentNullException.ThrowIfNull(saleItem);

        // Pay-later ball lending lines always store 0, whatever was requested. For example, a
        // request of 3 is saved as 0.
        return saleItem.IsPayLaterBallLending() ? 0 : requestedQuantity;
    }

    /// <summary>
    /// 簡易チェックインの単一明細の数量が業務上有効か検証します。ツケ払い＋ボール貸出は数量を問わず有効、ボール貸出以外は数量は 1 以上必須です。
    /// </summary>
    /// <param name="saleItem">行の商品。</param>
    /// <param name="requestedQuantity">クライアントから渡された数量。</param>
    /// <param name="errorMessage">無効時の文言。</param>
    /// <returns>有効なら <c>true</c>。</returns>
    public static bool TryValidateCheckInLineRequestQuantity(SaleItem? saleItem, int requestedQuantity, out string? errorMessage)
    {
        errorMessage = null;
        // A missing item is reported through the message rather than thrown, unlike the other
        // methods here.
        if (saleItem is null)
        {
            errorMessage = "商品が指定されていません。";
            return false;
        }

        // Pay-later ball lending accepts any quantity, even 0 or negative, because the stored
        // quantity is forced to 0 anyway.
        if (!saleItem.IsPayLaterBallLending() && requestedQuantity <= 0)
        {
            errorMessage = $"数量は 1 以上である必要があります（商品 ID {saleItem.Id}）。";
            return false;
        }

        return true;
    }

    /// <summary>
    /// 簡易チェックイン時の即時会計自動処理（注文ステータスを <see cref="OrderStatus.Paid"/> へ）を適用できるか判定します。<br/>
    /// 渡された入力のみを判定する純粋関数であり、外部アクセスは一切行いません。<br/>
    /// <see cref="SaleItem"/> は参照するだけでドメインモデルを変更しません。<br/>
    /// <c>null</c> の要素は除外し、残る明細が 0 件の場合は <c>false</c>。<br/>
    /// 時間貸し商品明細を 1 件でも含む場合は <c>false</c>。ツケ払い＋ボール貸出明細を 1 件でも含む場合は <c>false</c>。
    /// </summary>
    /// <param name="lineSaleItems">簡易チェックインで解決した各明細の <see cref="SaleItem"/>（<c>null</c> の要素は無視されます）。</param>
    /// <returns><c>true</c> で即時会計を自動適用可とみなす。</returns>
    public static bool ShouldAutoMarkOrderPaidAtSimpleCheckIn(IEnumerable<SaleItem> lineSaleItems)
    {
        ArgumentNullException.ThrowIfNull(lineSaleItems);

        // Nulls are dropped before counting, so a sequence holding only nulls is treated as empty
        // and never auto-paid.
        var saleItems = lineSaleItems.Where(static s => s != null).ToList();
        if (saleItems.Count is 0)
        {
            return false;
        }

        // A single time-rental line is enough to keep the whole order from being marked paid.
        if (saleItems.Any(static s => s.IsTimeRentalPlay()))
        {
            return false;
        }

        // Likewise, a single pay-later ball lending line blocks automatic payment.
        if (saleItems.Any(static s => s.IsPayLaterBallLending()))
        {
            return false;
        }

        return true;
    }
}
