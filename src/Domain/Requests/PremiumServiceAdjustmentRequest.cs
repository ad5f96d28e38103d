namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    /// <summary>
    /// プレミアムサービスポイントの終了・払い戻し（基本画面7-2）に伴うお会計後の精算入力。
    /// </summary>
    public class PremiumServiceAdjustmentRequest
    {
        /// <summary>
        /// 返却額。
        /// </summary>
        public decimal AmountYen { get; set; }
    }
}
