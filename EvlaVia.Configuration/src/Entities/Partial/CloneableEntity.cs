/*
 * Empty abstract base that gives inheriting entities ExpandableObjectConverter behaviour.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace EvlaVia.Configuration.Entities.Partial
{
    public abstract class CloneableEntity : ExpandableObjectConverter
    {
    }
}
