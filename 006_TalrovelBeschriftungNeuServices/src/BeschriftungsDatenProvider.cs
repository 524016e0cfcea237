/*
 * Builds label texts for pipe-network objects by reading public properties of a model found for
 * the labelled object and inserting them into a composite format string. For real labels,
 * GetBeschriftungsModel finds a model registered in the Unity container under the object's type
 * name, or falls back to a convention-based view model or to the object itself. GetPropertyValues
 * then reads each requested property by reflection. Previews work on the model type alone and show
 * each property's PreviewValue from its PropertyFormatAttribute. Missing or failing properties
 * turn into placeholder strings and add warnings to the message collection; repeated warnings that
 * cannot be tied to a component or section are suppressed per instance. The same type lookup also
 * lists the properties that can be labelled, and the save options for pipe-section categories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using Talrovel.Beschriftung.Neu.Model.Types;
using Talrovel.Beschriftung.Shared.Model;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Contracts;
using Talrovel.Common.Exceptions;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.ViewModels;
using Talrovel.Common.WPF.Attributes;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.ViewModels.Services;
using Microsoft.Practices.Unity;
using Talrovel.Core.Hydraulic.Services.Exceptions;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Teilstrecken.Exceptions;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Common;

namespace Talrovel.Beschriftung.Neu.Services
{
    public class BeschriftungsDatenProvider : IBeschriftungsDatenProvider
    {
        private readonly IPropertyEditorViewModelFactory _viewModelFactory;
        private readonly IFormatableTypesRepository _formatableTypesRepository;
        private readonly IBeschriftungsKategorienProvider _beschriftungsKategorienProvider;
        private readonly IMessageCollection _messageCollection;
        /// <summary>
        /// The container serves two lookups: label models registered by type name, and the lazily
        /// resolved editor dependencies.
        /// </summary>
        private readonly IUnityContainer _gewerkUnityContainer;

        /// <summary>
        /// Placeholder for a property that does not exist on the model, returns null, or throws
        /// while being read.
        /// </summary>
        public const string BeschriftungNichtVerfügbar = "n.v.";
        /// <summary>
        /// Placeholder for a result-marked property when results are not available, so it is not
        /// confused with a failed read.
        /// </summary>
        public const string BeschriftungsWertUndefiniert = "---";

        public BeschriftungsDatenProvider(IPropertyEditorViewModelFactory viewModelFactory,
            IFormatableTypesRepository formatableTypesRepository,
            IBeschriftungsKategorienProvider beschriftungsKategorienProvider,
            IMessageCollection messageCollection,
            IUnityContainer gewerkUnityContainer)
        {
            _viewModelFactory = viewModelFactory;
            _formatableTypesRepository = formatableTypesRepository;
            _beschriftungsKategorienProvider = beschriftungsKategorienProvider;
            _messageCollection = messageCollection;
            _gewerkUnityContainer = gewerkUnityContainer;
        }

        /// <summary>
        /// Left null by the constructor and filled on first access through the property below, then
        /// reused for every later model.
        /// </summary>
        private IBauteilEditorViewModelDependencies _bauteilEditorViewModelDependencies;

        private IBauteilEditorViewModelDependencies BauteilEditorViewModelDependencies =>
            _bauteilEditorViewModelDependencies ?? (_bauteilEditorViewModelDependencies =
                _gewerkUnityContainer.Resolve<IBauteilEditorViewModelDependencies>());

        /// <summary>
        /// Returns an empty string for an empty list without resolving a model. Otherwise each
        /// angabe fills the format slot at its position: with two angaben and format "{0} / {1}",
        /// the first property value goes into {0}. A format that refers to an index past the number
        /// of angaben makes string.Format throw a FormatException.
        /// </summary>
        public string GetBeschriftungsText(object bauteil, IEnumerable<BeschriftungsAngabe> beschriftungsAngaben,
            string formatString, bool istErgebnisVerfügbar)
        {
            // Enumerates the caller's sequence once, so the emptiness check and the value lookup
            // do not evaluate it twice.
            var bsa = beschriftungsAngaben as BeschriftungsAngabe[] ?? beschriftungsAngaben.ToArray();
            if (!bsa.Any())
            {
                return string.Empty;
            }

            var objektViewModel = GetBeschriftungsModel(bauteil);
            // When istErgebnisVerfügbar is false, properties marked as results yield "---" instead
            // of being read.
            var propertyValues = GetPropertyValues(objektViewModel, bsa, istErgebnisVerfügbar);
            return FormatBeschriftungsString(formatString, propertyValues.ToArray());
        }

        /// <summary>
        /// Formatiert einen Beschriftungsstring (mit optionaler Einheit) unter Verwendung der übergebenen Argumente.
        /// </summary>
        /// <param name="format">Formatstring für den Beschriftungstext</param>
        /// <returns>Beschriftung mit den eingefügten Werten aus args</returns>
        /// <exception cref="FormatException">Wirft eine Exception, wenn der Format-String inkompatibel zu den Argumenten ist.</exception>
        private string FormatBeschriftungsString(string format, params object[] args)
        {
            // Composite formatting: format "DN {0}" with args { 50 } gives "DN 50". Null or
            // culture-specific values are handled by string.Format itself.
            return string.Format(format, args);
        }

        /// <summary>
        /// Preview counterpart of GetBeschriftungsText. It needs only the object's type, because
        /// the values come from attribute metadata and not from a live instance.
        /// </summary>
        public string GetBeschriftungsVorschauText(Type objektTyp, IEnumerable<BeschriftungsAngabe> beschriftungsAngaben, string formatString)
        {
            var bsa = beschriftungsAngaben as BeschriftungsAngabe[] ?? beschriftungsAngaben.ToArray();
            if (!bsa.Any())
            {
                return string.Empty;
            }

            var viewModelType = GetBeschriftungsModelType(objektTyp);
            var propertyPreviewValues = GetPropertyPreviewValues(viewModelType, bsa);
            // "\\P" is a literal backslash followed by P. It is turned into a real line break only
            // in the preview; GetBeschriftungsText leaves it in place.
            return FormatBeschriftungsString(formatString, propertyPreviewValues.ToArray()).Replace("\\P", "\n");
        }

        /// <summary>
        /// Keeps public instance properties that carry a DisplayAttribute and no
        /// NichtBeschriftbarAttribute, and sorts them by display group and then display name. Each
        /// format string comes from the property's PropertyFormatAttribute or, without one, from
        /// the default format registered for its type. Only the unit-less format falls back to
        /// "{0}"; the format with unit may stay null.
        /// </summary>
        public IEnumerable<BeschriftungsVariable> GetAvailableBeschriftungsMerkmale(Type objektTyp, string beschriftungsId)
        {
            var viewModelType = GetBeschriftungsModelType(objektTyp);
            var beschriftungsMerkmale = viewModelType.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Select(propertyInfo => new
                {
                    propertyInfo,
                    attributes = propertyInfo.GetCustomAttributes().ToArray()
                })
                .Where(a => !a.attributes.OfType<NichtBeschriftbarAttribute>().Any())
                .Select(a => new
                {
                    a,
                    displayAttribute = a.attributes.OfType<DisplayAttribute>().FirstOrDefault()
                })
                .Where(a => a.displayAttribute != null)
                .Select(a => new
                {
                    a,
                    beschriftungsAttribute = a.a.attributes.OfType<PropertyFormatAttribute>().FirstOrDefault()
                })
                .OrderBy(a => a.a.displayAttribute.GroupName)
                .ThenBy(a => a.a.displayAttribute.Name)
                .Select(a => new BeschriftungsVariable(beschriftungsId, a.a.a.propertyInfo.Name, a.a.displayAttribute.Name)
                {
                    FormatStringOhneEinheit = GetFormatString(a.a.a.propertyInfo.PropertyType, a.beschriftungsAttribute, b => b.FormatStringOhneEinheit) ?? "{0}",
                    FormatStringMitEinheit = GetFormatString(a.a.a.propertyInfo.PropertyType, a.beschriftungsAttribute, c => c.FormatStringMitEinheit),
                    Type = a.a.a.propertyInfo.PropertyType
                })
                .ToArray();
            return beschriftungsMerkmale;
        }

        /// <summary>
        /// An explicit attribute always wins, even if the selected string is null, so the
        /// repository default is used only for properties without the attribute.
        /// </summary>
        private string GetFormatString(Type propertyType, PropertyFormatAttribute beschriftungsAttribute, Func<IFormatStringSelector, string> formatStringSelector)
        {
            if (beschriftungsAttribute != null)
            {
                return formatStringSelector(beschriftungsAttribute);
            }

            // For any generic property type the first type argument is looked up instead: a
            // Nullable<double> property gets the default format of double.
            if (propertyType.IsGenericType)
            {
                propertyType = propertyType.GenericTypeArguments[0];
            }

            // Types without a registered default return null here and leave the choice to the
            // caller.
            var formatAngaben = _formatableTypesRepository.TryGetDefaultFormat(propertyType);
            if (formatAngaben == null)
            {
                return null;
            }

            return formatStringSelector(formatAngaben.CreateFormatStringSelector());
        }

        private IEnumerable<object> GetPropertyPreviewValues(Type viewModelTyp,
            IEnumerable<BeschriftungsAngabe> beschriftungsAngaben)
        {
            // GetBeschriftungsVorschauWert never returns null (either a non-null PreviewValue or
            // the placeholder), so ToString always has a receiver.
            var propertyValues = beschriftungsAngaben.Select(angabe => GetBeschriftungsVorschauWert(angabe.PropertyName, viewModelTyp).ToString());
            // ToList forces every lookup now, so any warnings are added during this call and not
            // when the result is enumerated later.
            return propertyValues.ToList();
        }

        private IEnumerable<object> GetPropertyValues(object objektViewModel,
            IEnumerable<BeschriftungsAngabe> beschriftungsAngaben, bool istErgebnisVerfügbar)
        {
            var propertyValues = beschriftungsAngaben.Select(angabe => GetPropertyValue(angabe.PropertyName, objektViewModel, istErgebnisVerfügbar));
            // Materialized for the same reason: each value is read exactly once, in the order of
            // the angaben.
            return propertyValues.ToList();
        }

        /// <summary>
        /// The checks run in a fixed order: an unknown name is reported first, then result
        /// properties are cut off before their getter runs, and only then is the getter called. A
        /// null value becomes "n.v." without a warning; a getter that throws becomes "n.v." with a
        /// warning.
        /// </summary>
        private object GetPropertyValue(string propertyName, object objektViewModel, bool istErgebnisVerfügbar)
        {
            var propertyInfo = objektViewModel.GetType().GetProperty(propertyName);

            if (propertyInfo == null)
            {
                AddMessageUnbekanntesBeschriftungsProperty(propertyName, objektViewModel, objektViewModel.GetType().Name);
                return BeschriftungNichtVerfügbar;
            }

            // The getter of a result property is never invoked while results are unavailable.
            if (!istErgebnisVerfügbar &&
                propertyInfo.GetCustomAttributes<IstErgebnisPropertyAttribute>().Any())
            {
                return BeschriftungsWertUndefiniert;
            }

            try
            {
                return propertyInfo.GetValue(objektViewModel, null) ?? BeschriftungNichtVerfügbar;
            }
            catch (Exception)
            {
                AddMessageBeschriftungKannNichtBerechnetWerden(propertyName, objektViewModel);
                return BeschriftungNichtVerfügbar;
            }
        }

        /// <summary>
        /// Ties the warning to the labelled component or pipe section when the model is a label
        /// model, and otherwise raises a general one. The logging-block parameter combines property
        /// and object: "NichtBerechenbar:" + name + "-" + ObjectId; without an attributable object
        /// it ends in "-".
        /// </summary>
        private void AddMessageBeschriftungKannNichtBerechnetWerden(string propertyName, object objektViewModel)
        {
            TalrovelException exception = null;
            var parameter = "NichtBerechenbar:" + propertyName + "-";

            if (objektViewModel is IBeschriftungsModel beschriftungsModel)
            {
                if (beschriftungsModel.ZuBeschriftendesBauteil is IRohrnetzBauteil rohrnetzBauteil)
                {
                    exception = new InvalidBauteilExceptionWithoutDeleteQuickFix(rohrnetzBauteil, DitaText.BauteilBeschriftungsAttributNichtBerechenbar(propertyName));
                    parameter += rohrnetzBauteil.ObjectId;
                }
                else if (beschriftungsModel.ZuBeschriftendesBauteil is Teilstrecke teilstrecke)
                {
                    exception = new InvalidTeilstreckenException(teilstrecke, DitaText.TeilstreckenBeschriftungsAttributNichtBerechenbar(propertyName));
                    parameter += teilstrecke.TeilstreckenId;
                }
            }

            if (exception == null)
            {
                exception = new TalrovelException(DitaText.BeschriftungsAttributNichtBerechenbar(propertyName));
            }

            // The warning is added inside a logging block created with the parameter built above.
            using (_messageCollection.CreateLoggingBlock(parameter))
            {
                _messageCollection.Add(exception, MessageLevel.Warning);
            }
        }

        /// <summary>
        /// Looks for the labelled object in ZuBeschriftendesBauteil of a label model or in Model of
        /// a property-editor view model. The preview path passes null, which matches neither branch
        /// and always ends in the general warning below.
        /// </summary>
        private void AddMessageUnbekanntesBeschriftungsProperty(string propertyName, object objektViewModel, string viewModelTypName)
        {
            TalrovelException exception = null;
            IRohrnetzBauteil rohrnetzBauteil = null;
            Teilstrecke teilstrecke = null;

            if (objektViewModel is IBeschriftungsModel beschriftungsModel)
            {
                switch (beschriftungsModel.ZuBeschriftendesBauteil)
                {
                    case IRohrnetzBauteil rohrnetzBauteil1:
                        rohrnetzBauteil = rohrnetzBauteil1;
                        break;
                    case Teilstrecke teilstrecke1:
                        teilstrecke = teilstrecke1;
                        break;
                }
            }
            else if (objektViewModel is BasisPropertyEditorViewModel viewModel)
            {
                switch (viewModel.Model)
                {
                    case IRohrnetzBauteil rohrnetzBauteil1:
                        rohrnetzBauteil = rohrnetzBauteil1;
                        break;
                    case Teilstrecke teilstrecke1:
                        teilstrecke = teilstrecke1;
                        break;
                }
            }

            // Built the same way as in the calculation warning but with the prefix "Unbekannt:",
            // so both kinds of warnings for one property stay apart.
            var parameter = "Unbekannt:" + propertyName + "-";

            if (rohrnetzBauteil != null)
            {
                exception = new InvalidBauteilExceptionWithoutDeleteQuickFix(rohrnetzBauteil, DitaText.UnbekanntesBeschriftungsProperty(propertyName, viewModelTypName));
                parameter += rohrnetzBauteil.ObjectId;
            }
            else if (teilstrecke != null)
            {
                exception = new InvalidTeilstreckenException(teilstrecke, DitaText.UnbekanntesBeschriftungsProperty(propertyName, viewModelTypName));
                parameter += teilstrecke.TeilstreckenId;
            }

            // The warning is added here only when a component or pipe section was found; otherwise
            // the fallback below reports it.
            if (exception != null)
            {
                using (_messageCollection.CreateLoggingBlock(parameter))
                {
                    _messageCollection.Add(exception, MessageLevel.Warning);
                }
            }

            if (exception == null)
            {
                // Key for repeat suppression: property "Laenge" on model type "RohrViewModel"
                // gives "LaengeRohrViewModel". Attributed warnings above are not checked against
                // this set.
                var key = propertyName + viewModelTypName;
                if (_fehlerhafteProperties.Contains(key))
                {
                    return;
                }

                _fehlerhafteProperties.Add(key);
                _messageCollection.Add(new TalrovelException(DitaText.UnbekanntesBeschriftungsProperty(propertyName, viewModelTypName)), MessageLevel.Warning);
            }
        }

        // HashSet mit fehlerhaften PropertyNamen nur zum Unterdrücken der wiederholenden Meldung
        private readonly HashSet<string> _fehlerhafteProperties = new HashSet<string>();

        /// <summary>
        /// Only a PreviewValue from PropertyFormatAttribute is used. A property without that
        /// attribute, or with a null PreviewValue, previews as "n.v." and adds no warning.
        /// </summary>
        private object GetBeschriftungsVorschauWert(string propertyName, Type viewModelTyp)
        {
            var propertyInfo = viewModelTyp.GetProperty(propertyName);

            if (propertyInfo == null)
            {
                AddMessageUnbekanntesBeschriftungsProperty(propertyName, null, viewModelTyp.Name);
                return BeschriftungNichtVerfügbar;
            }

            var attr = propertyInfo.GetCustomAttributes(typeof(PropertyFormatAttribute)).FirstOrDefault() as PropertyFormatAttribute;
            if (attr?.PreviewValue != null)
            {
                return attr.PreviewValue;
            }

            return BeschriftungNichtVerfügbar;
        }

        /// <summary>
        /// Looks up a registered label model by the simple type name, not the full name. The
        /// dependency properties are copied before ZuBeschriftendesBauteil is set. If neither a
        /// registration nor a convention view model exists, the object itself is returned, and
        /// properties are then read from it directly.
        /// </summary>
        private object GetBeschriftungsModel(object zuBeschriftendesBauteil)
        {
            var zuBeschriftendesObjektTypeName = zuBeschriftendesBauteil.GetType().Name;
            var viewModel = _gewerkUnityContainer.TryResolveHack<IBeschriftungsModel>(zuBeschriftendesObjektTypeName);
            if (viewModel != null)
            {
                PropertyGridDependenciesMapper.CopyPropertyGridDependencyProperties(BauteilEditorViewModelDependencies, viewModel);
                viewModel.ZuBeschriftendesBauteil = zuBeschriftendesBauteil;
                return viewModel;
            }

            return _viewModelFactory.CreateViewModelByConvention(zuBeschriftendesBauteil,
                BauteilEditorViewModelDependencies) ?? zuBeschriftendesBauteil;
        }

        /// <summary>
        /// Type-level version of GetBeschriftungsModel, found by scanning the container
        /// registrations for IBeschriftungsModel with a matching name. The preview and the property
        /// list therefore see the same model type as the real label, as long as both lookups
        /// resolve alike.
        /// </summary>
        public Type GetBeschriftungsModelType(Type typDesZuBeschriftendenObjekts)
        {
            var explicitModelType = _gewerkUnityContainer.Registrations
                .Where(r => r.RegisteredType == typeof(IBeschriftungsModel))
                .FirstOrDefault(r => r.Name == typDesZuBeschriftendenObjekts.Name);
            if (explicitModelType != null)
            {
                return explicitModelType.MappedToType;
            }

            return _viewModelFactory.GetViewModelTypeByConvention(typDesZuBeschriftendenObjekts);
        }

        public bool IstBeschriftungsTypIdGültigInGewerk(string beschriftungsTypId, string gewerkId)
        {
            return _beschriftungsKategorienProvider.IstBeschriftungsTypIdGültigInGewerk(beschriftungsTypId, gewerkId);
        }

        /// <summary>
        /// Returns the BeschriftungId of every known category, in the provider's order.
        /// </summary>
        public IEnumerable<string> GetAvailableBeschriftungsObjectTypes()
        {
            var kategoryIds = _beschriftungsKategorienProvider.BeschriftungsKategorien
                .ToArray()
                .Select(k => k.BeschriftungId).ToArray();
            return kategoryIds;
        }

        /// <summary>
        /// Offers options only for categories whose main category is "Teilstrecken"; other ids and
        /// unknown ids (null category) get an empty sequence. The four options widen in scope: for
        /// a category with SubKategorie "A" and SubSubKategorie "B", they cover ids with both A and
        /// B, then all ids with A, then all ids with B in any subcategory, and finally every
        /// pipe-section id.
        /// </summary>
        public IEnumerable<BeschriftungsSettingSpeicherOption> GetBeschriftungsTypSpeicherOptionen(string beschriftungsTypId)
        {
            var kategorie = _beschriftungsKategorienProvider.BeschriftungsKategorien
                .FirstOrDefault(k => k.BeschriftungId == beschriftungsTypId);
            if (kategorie?.HauptKategorie != "Teilstrecken")
            {
                return Enumerable.Empty<BeschriftungsSettingSpeicherOption>();
            }

            // Materialized once because the four selections below all filter the same pipe-section
            // categories.
            var tskategorien = _beschriftungsKategorienProvider.BeschriftungsKategorien
                .Where(k => k.HauptKategorie == "Teilstrecken")
                .ToArray();

            var alleTeilstreckenUndSubSubKategorie = tskategorien
                .Where(k => k.SubKategorie == kategorie.SubKategorie && k.SubSubKategorie == kategorie.SubSubKategorie)
                .Select(k => k.BeschriftungId).ToArray();
            var alleTeilstreckenUndSubKategorie = tskategorien
                .Where(k => k.SubKategorie == kategorie.SubKategorie)
                .Select(k => k.BeschriftungId).ToArray();
            var alleSubSubKategorie = tskategorien
                .Where(k => k.SubSubKategorie == kategorie.SubSubKategorie)
                .Select(k => k.BeschriftungId).ToArray();
            var alleTeilstreckenInDenMerksystemen = tskategorien
                .Select(k => k.BeschriftungId).ToArray();
            return new[]
            {
                new BeschriftungsSettingSpeicherOption(
                    "für alle " + kategorie.SubKategorie + "-Teilstrecken vom Typ '" + kategorie.SubSubKategorie + "'",
                    alleTeilstreckenUndSubSubKategorie),
                new BeschriftungsSettingSpeicherOption(
                    "für alle " + kategorie.SubKategorie + "-Teilstrecken",
                    alleTeilstreckenUndSubKategorie),
                new BeschriftungsSettingSpeicherOption(
                    "für alle Teilstrecken vom Typ '" + kategorie.SubSubKategorie + "'",
                    alleSubSubKategorie),
                new BeschriftungsSettingSpeicherOption("für alle Teilstrecken des Gewerks",
                    alleTeilstreckenInDenMerksystemen)
            };
        }
    }
}
