using EvlaVia.Configuration.Entities;
using EvlaVia.Prinetra.Library.Repository;
using System.Net.Http;

namespace EvlaVia.Prinetra.Library.Results
{
    internal class MultiOrderReporter
    {
        internal void Report(ShipRequest shipRequest)
        {

        }

        private HdrNotepadRepository hdrNotepadRepository = new HdrNotepadRepository();
        private NotepadClassRepository notepadClassRepository = new NotepadClassRepository();
    }
}
