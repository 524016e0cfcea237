/*
 * Defines the command registered as "ClearFavourites". It clears the favourites of the view model
 * held by the symbol library wrapper it receives, and creates that model first if no one has
 * accessed it yet.
 */
using Talrovel.Studio.Bauteile.SymbolLibrary;
using Talrovel.Studio.Engine.CommandModel;

namespace Talrovel.Studio.Haustechnik.Rohrnetz.Commands
{
    [CommandRegistration("ClearFavourites")]
    internal class ClearFavouritesCommand : StudioCommand
    {
        private readonly SymbolLibraryWrapper _symbolLibraryWrapper;

        public ClearFavouritesCommand(SymbolLibraryWrapper symbolLibraryWrapper)
        {
            _symbolLibraryWrapper = symbolLibraryWrapper;
        }

        public override void ExecuteNonInteractive()
        {
           _symbolLibraryWrapper.SymbolLibraryViewModel.ClearFavourites();
        }
    }
}
