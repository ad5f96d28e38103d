namespace Net.Obmeno.LeisureStation.Domain.Requests
{
    /// <summary>
    /// 伝票メモだけを更新する部分更新リクエスト
    /// </summary>
    public sealed class PatchOrderNoteRequest
    {
        /// <summary>
        /// メモ
        /// </summary>
        public string? Note { get; set; }
    }
}
