/*
 * Entity Framework 6 context over the Prinetra database, built code first. OnModelCreating maps
 * each entity class to the table with the same singular name, declares its primary key, and drops
 * every virtual property, so the model holds no relationships. Callers query the DbSet properties
 * and relate rows by matching key columns themselves. The one stored routine, evmetec_set_counter,
 * is called through the underlying ObjectContext rather than through a DbSet.
 */
namespace EvlaVia.Prinetra.Library.Entities
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.ModelConfiguration.Conventions;
    using System.Linq;

    internal class PrinetraEntities : DbContext
    {
        /// <summary>
        /// Reads the connection string named PrinetraEntities from the application configuration.
        /// </summary>
        public PrinetraEntities()
            : base("name=PrinetraEntities")
        {
            // Only this constructor sets lazy loading; the connection-string constructor below
            // keeps the EF default.
            this.Configuration.LazyLoadingEnabled = false;
        }

        /// <summary>
        /// Accepts either a connection string or a name=... entry, so callers can choose the
        /// database at run time.
        /// </summary>
        internal PrinetraEntities(string connectionString)
            : base(connectionString)
        {
        }
    
        // Code first over the Prinetra tables: each entity maps the table of its own name by its key; navigation properties are not mapped
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without this, EF would look for pluralized table names, so the customer class would
            // map to customers; the DbSet name plays no part in the table name.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            // Every property with a virtual getter is ignored on every entity type. This removes
            // navigation members such as oe_pick_ticket.oe_hdr and the detail collections, while
            // the non-virtual scalar columns stay mapped. A column property declared virtual would
            // silently leave the model, and ignored navigation members stay null or empty after a
            // query.
            modelBuilder.Types().Configure(t => { foreach (var p in t.ClrType.GetProperties().Where(p => p.GetGetMethod().IsVirtual)) t.Ignore(p); });
            modelBuilder.Entity<oe_hdr>().HasKey(e => e.order_no);
            modelBuilder.Entity<oe_pick_ticket>().HasKey(e => e.pick_ticket_no);
            // Composite keys follow the order of the anonymous type, so Find on
            // oe_pick_ticket_detail takes pick_ticket_no first, then line_number.
            modelBuilder.Entity<oe_pick_ticket_detail>().HasKey(e => new { e.pick_ticket_no, e.line_number });
            modelBuilder.Entity<oe_line>().HasKey(e => new { e.order_no, e.line_no });
            // A customer_id is unique only within its company_id.
            modelBuilder.Entity<customer>().HasKey(e => new { e.company_id, e.customer_id });
            modelBuilder.Entity<company>().HasKey(e => e.company_id);
            modelBuilder.Entity<inv_mast>().HasKey(e => e.inv_mast_uid);
            modelBuilder.Entity<contact>().HasKey(e => e.id);
            modelBuilder.Entity<oe_hdr_salesrep>().HasKey(e => new { e.order_number, e.salesrep_id });
            modelBuilder.Entity<ship_to>().HasKey(e => new { e.company_id, e.ship_to_id });
            modelBuilder.Entity<clippership_return_10004>().HasKey(e => e.clippership_return_uid);
            modelBuilder.Entity<notepad_class>().HasKey(e => e.notepad_class_id);
            modelBuilder.Entity<oe_hdr_notepad>().HasKey(e => e.note_id);
            modelBuilder.Entity<system_setting>().HasKey(e => e.system_setting_uid);
            modelBuilder.Entity<currency_hdr>().HasKey(e => e.currency_id);
            modelBuilder.Entity<currency_line>().HasKey(e => e.currency_line_uid);
            modelBuilder.Entity<address>().HasKey(e => e.id);
            modelBuilder.Entity<evmetec_view_counter>().HasKey(e => e.id);
            modelBuilder.Entity<note_area>().HasKey(e => new { e.note_id, e.area });
            modelBuilder.Entity<transfer_shipment_hdr>().HasKey(e => e.transfer_shipment_hdr_uid);
            modelBuilder.Entity<transfer_hdr>().HasKey(e => e.transfer_no);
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
    
        /// <summary>
        /// Calls the store function evmetec_set_counter with five named parameters. A null argument
        /// becomes a parameter with only a type and no value, so the call still sends all five. The
        /// returned ObjectResult streams the strings and can be enumerated only once.
        /// </summary>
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
    
            // ExecuteFunction looks the name up among the context's function imports and binds
            // each ObjectParameter by name.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<string>("evmetec_set_counter", counter_idParameter, counter_numParameter, set_to_table_valueParameter, show_table_valueParameter, expert_modeParameter);
        }
    }
}
