/*
 * Hidden command, registered as "ThrowException", whose only action is to throw a plain Exception
 * with a fixed message.
 */
using System;
using Talrovel.Studio.Engine.CommandModel;

namespace Talrovel.Studio.Hydraulic.Erfassung.Commands.Hidden
{
    [CommandRegistration("ThrowException", Hidden = true)]
    public class ThrowExceptionCommand : StudioCommand
    {
        public override void ExecuteNonInteractive()
        {
            throw new Exception("This exception has been thrown to you by the 'ThrowExceptionCommand' command.");
        }
    }
}
