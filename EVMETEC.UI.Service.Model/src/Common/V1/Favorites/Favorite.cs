/*
 * Serializable shapes for a user's favorites: each Favorite holds a name, a numeric menu id,
 * display text and an icon, and FavoriteList collects them with an Updated flag.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Common.V1.Favorites
{
    [DataContract]
    public class Favorite
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int MenuId { get; set; }
        [DataMember]
        public string Text { get; set; }
        [DataMember]
        public string Icon { get; set; }
    }

    [CollectionDataContract]
    public class FavoriteList : List<Favorite>
    {
        [DataMember]
        public bool Updated { get; set; }
    }
}
