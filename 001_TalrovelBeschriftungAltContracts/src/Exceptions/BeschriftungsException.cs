namespace Talrovel.Beschriftung.Alt.Contracts.Exceptions
{
    using System;
    using Talrovel.Core.EntityModel.Enities;

    /// <summary>
    /// Ausnahme, die bei einem Fehler in der Beschriftung auftritt.
    /// </summary>
    /// Erstellt am 30.10.2018.
    /// <seealso cref="System.Exception" />
    public class BeschriftungsException : Exception
    {
        /// <summary>
        /// Gets or sets Das Bauteil, welches die Ausnahme ausgelöst hat.
        /// </summary>
        /// <value>
        /// Das Bauteil.
        /// </value>
        public CadEntity FehlerhafteBeschriftungsEntity { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BeschriftungsException" /> class.
        /// </summary>
        /// Erstellt am 30.10.2018.
        public BeschriftungsException()
        {
        }

        /// <summary>Initialisiert eine neue Instanz der <see cref="BeschriftungsException" /> Klasse mit einer angegebenen Fehlermeldung.</summary>
        /// <param name="message">Die Meldung, die angibt, warum die neue Ausnahme erstellt wurde.</param>
        public BeschriftungsException(string message)
            : base(message)
        {
        }

        /// <summary>Initialisiert eine neue Instanz der <see cref="BeschriftungsException" /> Klasse mit einer angegebenen Fehlermeldung und einem Verweis auf die innere Ausnahme, die die Ausnahme ausgelöst hat.</summary>
        /// <param name="message">Die Error-Meldung, die angibt, warum die Ausnahme ausgelöst wurde.</param>
        /// <param name="innerException">Die Ausnahme, die die aktuelle Ausnahme ausgelöst hat, oder null, wenn keine innere Ausnahme angegeben ist.</param>
        public BeschriftungsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
