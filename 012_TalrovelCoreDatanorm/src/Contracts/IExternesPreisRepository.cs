/*
 * Describes a disposable store of external article prices keyed by DatanormLink, opened from a
 * file with Load. TryGetArtikelPreis returns a nullable price.
 */
using System;
using Talrovel.Common.Domaintypes;

namespace Talrovel.Core.Datanorm.Contracts
{
    public interface IExternesPreisRepository : IDisposable
    {
        void Load(string filename);

        void Close();

        string Filename { get; }

        int SaveChanges();

        void SetArtikelPreis(DatanormLink datanormLink, decimal preis);

        decimal? TryGetArtikelPreis(DatanormLink datanormLink);
    }
}
