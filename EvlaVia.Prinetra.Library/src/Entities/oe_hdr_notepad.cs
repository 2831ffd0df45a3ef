  /*
   * Holds one note attached to an order header: topic, note text, activation, expiration and entry
   * dates, string flags and audit fields, plus a back-reference to its oe_hdr. The three dates are
   * non-nullable, so unset ones read as DateTime.MinValue, and nothing checks that activation
   * precedes expiration.
   */
  using System;

  namespace EvlaVia.Prinetra.Library.Entities
  {
  public class oe_hdr_notepad
  {
      public decimal note_id { get; set; }
      public string order_no { get; set; }
      public string notepad_class_id { get; set; }
      public string topic { get; set; }
      public string note { get; set; }
      public System.DateTime activation_date { get; set; }
      public System.DateTime expiration_date { get; set; }
      public System.DateTime entry_date { get; set; }
      public string mandatory { get; set; }
      public string delete_flag { get; set; }
      public System.DateTime date_created { get; set; }
      public System.DateTime date_last_modified { get; set; }
      public string last_maintained_by { get; set; }
      public string default_in_oe { get; set; }
      public string general_note { get; set; }
      public string created_by { get; set; }
      
      public virtual oe_hdr oe_hdr { get; set; }
  }
  }
