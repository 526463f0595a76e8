/*
 * Entity Framework Core context over one SQLite file whose path is given when the context is
 * built. Each entity type has its own DbSet. The provider and the file are applied in
 * OnConfiguring, which runs when the context first needs a configured provider.
 */
using Microsoft.EntityFrameworkCore;
using FinalCutPro;
using FinalCutPro.Entity;

namespace FinalCutPro.DataContext
{
    public class AppDbContext : DbContext
    {
        /// <summary>
        /// Set only by the constructor; the empty initializer is overwritten before OnConfiguring
        /// can read it.
        /// </summary>
        private string DbPathFinalCutPro = string.Empty;

        /// <summary>
        /// No options object is passed to the base constructor, so all configuration comes from
        /// OnConfiguring using the path stored here.
        /// </summary>
        public AppDbContext(string dbPathFinalCutPro)
        {
            DbPathFinalCutPro = dbPathFinalCutPro;
        }

        public DbSet<LanguageMenuApp123FinalCutPro> LanguageMenuApp123FinalCutPro { get; set; }
        public DbSet<LanguageSelectApp123FinalCutPro> LanguageSelectApp123FinalCutPro { get; set; }
        public DbSet<ListCategorySystemFinalCutPro> ListCategorySystemFinalCutPro { get; set; }
        public DbSet<ListCategoryUserFinalCutPro> ListCategoryUserFinalCutPro { get; set; }
        public DbSet<ListTableSystem123FinalCutPro> ListTableSystem123FinalCutPro { get; set; }
        public DbSet<ListTableUser123FinalCutPro> ListTableUser123FinalCutPro { get; set; }
        public DbSet<Management123FinalCutPro> Management123FinalCutPro { get; set; }
        /// <summary>
        /// The five system QaA sets and the user set all derive from the abstract QaA base class,
        /// so they share its columns but stay separate sets.
        /// </summary>
        public DbSet<QaALanguageEngSystemFinalCutPro> QaALanguageEngSystemFinalCutPro { get; set; }
        public DbSet<QaALanguageSystem2FinalCutPro> QaALanguageSystem2FinalCutPro { get; set; }
        public DbSet<QaALanguageSystem3FinalCutPro> QaALanguageSystem3FinalCutPro { get; set; }
        public DbSet<QaALanguageSystem4FinalCutPro> QaALanguageSystem4FinalCutPro { get; set; }
        public DbSet<QaALanguageSystem5FinalCutPro> QaALanguageSystem5FinalCutPro { get; set; }
        public DbSet<QaALanguageUserFinalCutPro> QaALanguageUserFinalCutPro { get; set; }
        public DbSet<SettingsLayout123FinalCutPro> SettingsLayout123FinalCutPro { get; set; }
        public DbSet<Information123FinalCutPro> Information123FinalCutPro { get; set; }


        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilderFinalCutPro)
        {
            // Filename is accepted by Microsoft.Data.Sqlite as an alias for Data Source, and the
            // path goes into the connection string exactly as it was given.
            optionsBuilderFinalCutPro.UseSqlite($"Filename={DbPathFinalCutPro}");
        }


    }
}
