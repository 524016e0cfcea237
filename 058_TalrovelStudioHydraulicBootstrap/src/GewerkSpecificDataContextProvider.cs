/*
 * Supplies data contexts by resolving the requested type from the container that a document keeps
 * for the currently active Gewerk, and falls back to the document's own Unity container when that
 * lookup yields nothing. With no active Gewerk it returns null. The active Gewerk is read from the
 * injected controller on every call.
 */
using System;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Services.UserInterface;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.Bootstrapper
{
    class GewerkSpecificDataContextProvider : IDataContextProvider
    {
        private readonly IGewerkController _gewerkController;

        public GewerkSpecificDataContextProvider(IGewerkController gewerkController)
        {
            _gewerkController = gewerkController;
        }

        public object GetDataContext(IDocument document, Type type)
        {
            var aktivesGewerk = _gewerkController.AktivesGewerk;
            if (aktivesGewerk == null)
            {
                return null;
            }

            var gewerkSpecificDataContext = document.TryGetGewerkContainer(aktivesGewerk);
            if (gewerkSpecificDataContext != null)
            {
                return gewerkSpecificDataContext.Resolve(type);
            }

            return document.UnityContainer.Resolve(type);
        }
    }
}
