/*
 * Describes a grouping strategy for part lists. It groups a list with the help of the Datanorm and
 * manufacturer repositories, sorts a list by levels, and names the grouping levels to show.
 * Description, display name, an enabled flag and a priority are settable on each provider.
 */
using System.Collections.Generic;
using Talrovel.Common.Partslist.Model;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.HerstellerLibrary.Contracts;


namespace Talrovel.Core.Partslist.Services.Gruppierung
{
    public interface IGruppierungsProvider
    {
        /// <summary>
        /// Both list methods take and return the caller's own element type, constrained to
        /// IGroupAble.
        /// </summary>
        IEnumerable<TGroupAble> GruppiereStückliste<TGroupAble>(IEnumerable<TGroupAble> stückliste, IDatanormRepository datanormRepository,
                                               IHerstellerRepository herstellerRepository) where TGroupAble : IGroupAble;
        IEnumerable<TGroupAble> SortiereStücklisteNachEbenen<TGroupAble>(IEnumerable<TGroupAble> stückliste) where TGroupAble : IGroupAble;
        IEnumerable<string> GetAnzuzeigendeGruppierungsEbenen();

        string Beschreibung
        {
            get;
            set;
        }

        string DisplayName
        {
            get;
            set;
        }

        bool IsEnabled
        {
            get;
            set;
        }

        int Priority
        {
            get;
            set;
        }
    }
}
