namespace Aura.Database.Common;

/// <summary>
/// 対象のDBのIDとなるモデルです。
/// </summary>
/// <typeparam name="TId">IDの型</typeparam>
public record IdModel<TId>
{
    /// <summary>
    /// IDです。
    /// </summary>
    public TId? Id { get; set; }
}
