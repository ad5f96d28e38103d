using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Net.Obmeno.LeisureStation.Domain.Enums;

namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    /// <summary>
    /// 簡易お会計リクエスト。
    /// 精算済みとする（打席割り当てのみ解除・伝票ステータスは更新しない・利用設定メニュー経路の明細追加）。
    /// 支払い方法は必須。
    /// </summary>
    public class SimpleCheckoutRequest
    {
        /// <summary>対象打席ID（必須）</summary>
        [Range(1, int.MaxValue)]
        public int BayId { get; set; }

        /// <summary>支払い方法（必須）</summary>
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public PaymentMethod? PaymentMethod { get; set; }

        /// <summary>空振数（任意・0 以上）</summary>
        [Range(0, int.MaxValue)]
        public int? ShutCount { get; set; }

        /// <summary>ショット数（任意・0 以上）</summary>
        [Range(0, int.MaxValue)]
        public int? ShotCount { get; set; }

        /// <summary>空振数・ショット数の正の値優先（片側だけ正なら可）。どちらも正でなければ空振数、なければショット数。</summary>
        public int? EffectiveShutCount =>
            ShutCount is > 0 ? ShutCount
            : ShotCount is > 0 ? ShotCount
            : ShutCount ?? ShotCount;

        /// <summary>スタッフID（清算時刻の標準施設タイム算出用・任意）</summary>
        public int? StaffId { get; set; }
    }
}
