/*
 * Root holds one settable list of Change items for the update models.
 */
using System.Collections.Generic;

namespace EvlaVia.Syteline.Library.API.Models.Update
{
    public class Root
    {
        /// <summary>
        /// No initializer, so Changes stays null until assigned.
        /// </summary>
        public List<Change> Changes { get; set; }
    }
}
