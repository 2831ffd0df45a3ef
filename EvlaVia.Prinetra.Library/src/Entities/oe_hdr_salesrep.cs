  /*
   * Holds one salesrep's share of an order: order_number and salesrep_id strings, a
   * commission_split decimal, string flags and audit dates, with references to a contact and the
   * oe_hdr. commission_split has no range check, and nothing here makes the splits of one order
   * add up.
   */
  using System;

  namespace EvlaVia.Prinetra.Library.Entities
  {
  public class oe_hdr_salesrep
  {
      public string order_number { get; set; }
      public string salesrep_id { get; set; }
      public decimal commission_split { get; set; }
      public string delete_flag { get; set; }
      public System.DateTime date_created { get; set; }
      public System.DateTime date_last_modified { get; set; }
      public string last_maintained_by { get; set; }
      public Nullable<System.DateTime> date_paid { get; set; }
      public string primary_salesrep { get; set; }
      public string exclude_split_validation_flag { get; set; }
      
      public virtual contact contact { get; set; }
      public virtual oe_hdr oe_hdr { get; set; }
  }
  }
