using CZT_SPECTROMETER.Common.Model;
using SQLite.CodeFirst;
using System.Data.Entity;
using System.Data.SQLite;

namespace CZT_SPECTROMETER.Common
{
    /// <summary>
    /// Represent Data bas context
    /// </summary>
    public class MeasurementContext : DbContext
    {
        /// <summary>
        /// Connections to <see cref="DefaultConnection"/> in app.config file with proper config data
        /// </summary>
        public MeasurementContext()
            : base("DefaultConnection")
        {            
        }

        /// <summary>
        /// Set of <see cref="Measurement"/> in DataBase
        /// </summary>
        public DbSet<Measurement> Measurement { get; set; }
        /// <summary>
        /// Set of <see cref="Event"/> in DataBase
        /// </summary>
        public DbSet<Event> Event { get; set; }
        /// <summary>
        /// Set of <see cref="Config"/> in DataBase
        /// </summary>
        public DbSet<Config> Config { get; set; }
        /// <summary>
        /// Configure databas, with provided convention
        /// </summary>
        /// <param name="modelBuilder">System point to configure database</param>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Any change to the entity model drops and recreates the SQLite database on next use,
            // so stored measurements, events and calibration rows are lost. This registers the
            // initializer for every context instance, not only the first.
            Database.SetInitializer<MeasurementContext>(
                new SqliteDropCreateDatabaseWhenModelChanges<MeasurementContext>(modelBuilder));
        }
    }
}
