/*
 * Opens the property editor for CAD entities after marking their pipe-network entities read-only.
 * For a single entity whose merkmale the trade-scoped controller can supply, it wraps the entity
 * and that data in a CadEntityWithYData typed by the adapter argument and shows it in a property
 * dialog. Otherwise it falls back to the base editor with the same entities.
 */
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.EntityModel.Editors;
using Talrovel.Studio.Hydraulic.Erfassung.Model;
using Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Talrovel.Common.UiServices.StandardDialogs;

namespace Talrovel.Studio.Hydraulic.Erfassung.Services
{
  public class PropertyGridCadEntityWithYDataEditor<TBauteilMerkmaleAdapter> : PropertyGridCadEntityEditor where TBauteilMerkmaleAdapter : BauteilMerkmaleAdapter, new()
  {
    public override bool Edit(IDrawing cadDocument, IEnumerable<CadEntity> entities)
    {
      // Materialized once because the sequence is enumerated several times below.
      var materializedEntities = entities as CadEntity[] ?? entities.ToArray();

      // setze alle Cad-Entities auf readonly, so dass die Properties im Propertyeditor von den Cad-Entities nicht schreibbar sind
      foreach (var entity in materializedEntities.OfType<RohrnetzBaseEntity>())
        TypeDescriptor.AddAttributes(entity, new ReadOnlyAttribute(true));

      CadEntityWithYData<TBauteilMerkmaleAdapter> cadEntityWithYData = null;
      // Multiple selections never get the merkmale view; they always go to the base editor.
      if (materializedEntities.Length == 1)
      {
        var entityMerkmaleController = GewerkServiceLocator.Resolve<ICadEntityDataMerkmaleController>();
        cadEntityWithYData = TryCreateCadEntityWithYData(entityMerkmaleController, materializedEntities.Single());
      }
      // Covers both a multi-entity selection and a single entity without merkmale.
      if (cadEntityWithYData == null)
      {
        return base.Edit(cadDocument, materializedEntities);
      }
      // Returns true after showing the dialog without looking at any dialog result.
      ServiceLocator.Resolve<IPropertyDialog>().EditObjects(new object[] { cadEntityWithYData }, $"{cadEntityWithYData.CadEntity.LocalizedEntityTypeName} Eigenschaften");
      return true;
    }

    private CadEntityWithYData<TBauteilMerkmaleAdapter> TryCreateCadEntityWithYData(ICadEntityDataMerkmaleController cadEntityDataMerkmaleController, CadEntity cadEntity)
    {
      // Asks for merkmale of type BauteilMerkmale using the entity's CAD object and symbol id;
      // null here makes Edit fall back.
      var entityDataMerkmale = cadEntityDataMerkmaleController.TryGetEntityDataMerkmale(cadEntity.GetCadObject(), new CadSymbolId(cadEntity.SymbolId), typeof(Talrovel.Core.PipeNetwork.Model.Bauteile.BauteilMerkmale));

      if (entityDataMerkmale == null)
        return null;

      var ret = new CadEntityWithYData<TBauteilMerkmaleAdapter>(cadEntity, entityDataMerkmale);

      return ret;
    }
  }
}
