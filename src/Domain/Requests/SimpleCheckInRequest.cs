using System.ComponentModel.DataAnnotations;

namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    /// <summary>
    /// 簡易打席再開始リクエスト。
    /// 待機中・使用中の打席に「簡易チェックイン済み」を設定する（前半打席なし・団体入力と同じ経路で明細追加）。
    /// 利用プロダクトは打席の再開始は <see cref="Enums.BayRankProductType.None"/> で固定する。
    /// </summary>
    public class SimpleCheckInRequest
    {
        /// <summary>対象打席ID（必須）</summary>
        [Range(1, int.MaxValue)]
        public int BayId { get; set; }

        /// <summary>伝票ID（必須）</summary>
        [Range(1, int.MaxValue)]
        public int OrderId { get; set; }

        /// <summary>スタッフID（チェックイン時刻の標準施設タイム算出用・任意）</summary>
        public int? StaffId { get; set; }
    }
}
