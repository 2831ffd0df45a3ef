namespace EvlaVia.Prinetra.Library.Entities
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Infrastructure;

    internal class PrinetraEntities : DbContext
    {
        public PrinetraEntities()
            : base("name=PrinetraEntities")
        {
            this.Configuration.LazyLoadingEnabled = false;
        }

        internal PrinetraEntities(string connectionString)
            : base(connectionString)
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<oe_hdr> oe_hdr { get; set; }
        public virtual DbSet<oe_pick_ticket> oe_pick_ticket { get; set; }
        public virtual DbSet<oe_pick_ticket_detail> oe_pick_ticket_detail { get; set; }
        public virtual DbSet<oe_line> oe_line { get; set; }
        public virtual DbSet<customer> customers { get; set; }
        public virtual DbSet<company> companies { get; set; }
        public virtual DbSet<inv_mast> inv_mast { get; set; }
        public virtual DbSet<contact> contacts { get; set; }
        public virtual DbSet<oe_hdr_salesrep> oe_hdr_salesrep { get; set; }
        public virtual DbSet<ship_to> ship_to { get; set; }
        public virtual DbSet<clippership_return_10004> clippership_return_10004 { get; set; }
        public virtual DbSet<notepad_class> notepad_class { get; set; }
        public virtual DbSet<oe_hdr_notepad> oe_hdr_notepad { get; set; }
        public virtual DbSet<system_setting> system_setting { get; set; }
        public virtual DbSet<currency_hdr> currency_hdr { get; set; }
        public virtual DbSet<currency_line> currency_line { get; set; }
        public virtual DbSet<address> addresses { get; set; }
        public virtual DbSet<evmetec_view_counter> evmetec_view_counter { get; set; }
        public virtual DbSet<note_area> note_area { get; set; }
        public virtual DbSet<transfer_shipment_hdr> transfer_shipment_hdr { get; set; }
        public virtual DbSet<transfer_hdr> transfer_hdr { get; set; }
    
        public virtual ObjectResult<string> evmetec_set_counter(string counter_id, Nullable<long> counter_num, Nullable<bool> set_to_table_value, Nullable<bool> show_table_value, Nullable<bool> expert_mode)
        {
            var counter_idParameter = counter_id != null ?
                new ObjectParameter("counter_id", counter_id) :
                new ObjectParameter("counter_id", typeof(string));
    
            var counter_numParameter = counter_num.HasValue ?
                new ObjectParameter("counter_num", counter_num) :
                new ObjectParameter("counter_num", typeof(long));
    
            var set_to_table_valueParameter = set_to_table_value.HasValue ?
                new ObjectParameter("set_to_table_value", set_to_table_value) :
                new ObjectParameter("set_to_table_value", typeof(bool));
    
            var show_table_valueParameter = show_table_value.HasValue ?
                new ObjectParameter("show_table_value", show_table_value) :
                new ObjectParameter("show_table_value", typeof(bool));
    
            var expert_modeParameter = expert_mode.HasValue ?
                new ObjectParameter("expert_mode", expert_mode) :
                new ObjectParameter("expert_mode", typeof(bool));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<string>("evmetec_set_counter", counter_idParameter, counter_numParameter, set_to_table_valueParameter, show_table_valueParameter, expert_modeParameter);
        }
    }
}
