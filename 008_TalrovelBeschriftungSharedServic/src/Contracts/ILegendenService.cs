using System.Collections.Generic;
using Talrovel.Beschriftung.Shared.Model;
using Talrovel.Core.CadApi.GraphicPrimitives;

namespace Talrovel.Beschriftung.Shared.Services.Contracts;

/// <summary>
/// Creates, checks, refreshes and removes the legend of a given entity type in the drawing.
/// </summary>
public interface ILegendenService
{
    /// <summary>
    /// boundingBoxScaleFactor defaults to 1.0, which leaves the given frame size unchanged.
    /// </summary>
    void ErzeugeLegende<T>(
        string titel, IEnumerable<LegendeItem> legendeItems, BoundingBox boundingBox, string layerId,
        double boundingBoxScaleFactor = 1.0) where T : LegendeBaseEntity, new();

    /// <summary>
    /// Löscht die Entität mit dem Typ <typeparamref name="T"/>, wenn sie existiert.
    /// </summary>
    /// <typeparam name="T">Typ der zulöschenden Entitäten. Muss von <see cref="LegendeBaseEntity"/> ableiten</typeparam>
    void LöscheLegendeWennExistiert<T>() where T : LegendeBaseEntity, new();

    /// <summary>
    /// Prüft ob Entität mit dem Typ<typeparamref name="T"/> existiert.
    /// </summary>
    /// <typeparam name="T">Typ der zu prüfenden Entitäten. Muss von <see cref="LegendeBaseEntity"/> ableiten</typeparam>
    bool LegendeExists<T>() where T : LegendeBaseEntity, new();

    
    /// <summary>
    /// Requires an existing legend of type T, since its frame is reused.
    /// </summary>
    void AktualisiereLegende<T>(
        string titel, IEnumerable<LegendeItem> legendeItems, string layerId)
        where T : LegendeBaseEntity, new();
}
