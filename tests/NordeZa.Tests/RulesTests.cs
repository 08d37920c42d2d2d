/*
 * Unit checks that need no screen: the DTO-to-model mappers, the lenient conversions in AuxTools,
 * the generic Repository on its own SQLite file, and TranslationService lookups. Each test builds
 * its input directly and asserts on the result. Only the repository test touches disk, using a
 * fresh file in the temp folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using NordeZa.Mappers;
using NordeZa.Models.BackWorks;
using NordeZa.Models.Culture;
using NordeZa.Models.Dto.ParametrosServicio;
using NordeZa.Models.Dto.Reports;
using NordeZa.Models.Dto.Slides;
using NordeZa.Models.Dto.Usuarios;
using NordeZa.Repository;
using NordeZa.Services.Translation;
using NordeZa.Utils;
using SQLite;
using Xunit;

namespace NordeZa.Tests
{
    public class RulesTests
    {
        [Fact]
        public void ReportMapperReadsCountsDatesAndPermissionRanges()
        {
            // All DTO fields are strings that the mapper parses. Dates are read day-first, so
            // 01/02/2024 is 1 February, and the negative slide count becomes 0.
            var report = new ReportDto
            {
                id = "7", title = "Defence", duration = "12.5", slide_count = "-1", media_count = "3",
                created = "01/02/2024 10:00:00",
                permissions = new List<PermissionDto>
                {
                    new PermissionDto { id = "p1", name = "ACB", date_ranges = new List<DateRangeDto> { new DateRangeDto { denied = "1", from = "01/01/2024", to = "31/12/2024" } } }
                }
            }.MapToModel();

            Assert.Equal(12.5, report.Duration);
            Assert.Equal(0, report.SlideCount);
            Assert.Equal(3, report.MediaCount);
            Assert.Equal(new DateTime(2024, 2, 1, 10, 0, 0), report.DateCreated);
            // Assert.Single checks that there is exactly one permission and one range, and returns
            // it.
            var range = Assert.Single(Assert.Single(report.ListPermissions).ListDateRanges);
            // denied "1" maps to true.
            Assert.True(range.Denied);
            Assert.Equal(new DateTime(2024, 1, 1), range.DateFrom);
            Assert.Equal(new DateTime(2024, 12, 31), range.DateTo);
        }

        [Fact]
        public void SlideMapperLinksMediaAndAttributesToTheSlide()
        {
            // The media and attribute rows get the slide's id in IdSlide, even an attribute built
            // with no fields set.
            var slide = new SlideDto
            {
                id = "s1", report_id = "7", title = "Pick", order = "2", time_in = "1.5",
                media = new List<SlideMediaDto> { new SlideMediaDto { id = "m1", src = "http://x/m1.mp4" } },
                attributes = new List<SlideAttributeDto> { new SlideAttributeDto() }
            }.MapToModel();

            Assert.Equal(2, slide.Order);
            Assert.Equal(1.5, slide.TimeIn);
            Assert.Equal("s1", Assert.Single(slide.ListMedia).IdSlide);
            Assert.Equal("s1", Assert.Single(slide.ListAttributes).IdSlide);
        }

        [Fact]
        public void UsuarioMapperReadsTheDisabledFlagAndActivation()
        {
            // Disabled "s" counts as true and "N" as false. The activation code is copied onto the
            // user as Ac_Code.
            var user = new UsuarioDTO { Id = "u1", Mail = "a@b.c", Company = "ACB", Disabled = "s", Activation = new Activation { Code = "c1" } }.MapToModel();

            Assert.True(user.Disabled);
            Assert.Equal("c1", user.Ac_Code);
            Assert.False(new UsuarioDTO { Disabled = "N" }.MapToModel().Disabled);
        }

        [Fact]
        public void ParametrosServicioMapperKeepsPanelsApartFromTemplates()
        {
            // Distinct counts make a mapper that swaps the two fields, or copies one into the
            // other, fail.
            var parametros = new ParametrosServicioDTO { nPlantillas = 4, nPaneles = 9 }.MapToModel();

            Assert.Equal(4, parametros.nPlantillas);
            Assert.Equal(9, parametros.nPaneles);
        }

        [Fact]
        public void AuxToolsConvertLenientlyAndCleanUrls()
        {
            // dvNumI returns 0 for text that is not a number, and passes a nullable int through.
            Assert.Equal(12, "12".dvNumI());
            Assert.Equal(0, "twelve".dvNumI());
            Assert.Equal(5, ((int?)5).dvNumI());
            Assert.Equal(0.25, "0.25".dvNumD());
            // Str2Bool reads by the given convention: "1" is true from integers, "S" is false from
            // true/false text, and null is false.
            Assert.True("1".Str2Bool(StrBoolConvert.Desde_Int));
            Assert.False("S".Str2Bool(StrBoolConvert.Desde_TF));
            Assert.False(((object)null).Str2Bool());
            // Dates are day-first, and an unparsable string yields DateTime.MinValue instead of an
            // exception.
            Assert.Equal(new DateTime(2024, 3, 4), "04/03/2024".GetDateTimeValid());
            Assert.Equal(DateTime.MinValue, "not a date".GetDateTimeValid());
            Assert.Equal("https://cdn.example/v/a.mp4", AuxTools.LimpiaURL("https://cdn.example/v/a.mp4"));
            // LimpiaURL drops text before the http scheme and leaves an already clean URL
            // unchanged.
            Assert.Equal("http://cdn.example/a.mp4", AuxTools.LimpiaURL("junk http://cdn.example/a.mp4"));
        }

        [Fact]
        public async Task RepositoryInsertsFindsArchivesAndClears()
        {
            // A unique file per run keeps this test apart from the app's database and from earlier
            // runs.
            var db = new SQLiteAsyncConnection(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db3"));
            await db.CreateTableAsync<BackWork>();
            var repository = new Repository<BackWork>(db);

            await repository.Insert(new BackWork { Descripcion = "one", ElementosTotales = 2 });
            await repository.InsertAll(new[] { new BackWork { Descripcion = "two", ElementosTotales = 2 }, new BackWork { Descripcion = "three" } });
            // InsertAll on an empty list returns -1.
            Assert.Equal(-1, await repository.InsertAll(new List<BackWork>()));

            // Rows one and two have ElementosTotales 2, while the third keeps its default.
            Assert.Equal(2, (await repository.Get<BackWork>(x => x.ElementosTotales == 2)).Count);
            var work = await repository.Get(x => x.Descripcion == "three");
            Assert.False(work.Archivado);

            // Archivar sets Archivado on the stored row, which a new query reads back.
            await repository.Archivar(work);
            Assert.True((await repository.Get(x => x.Descripcion == "three")).Archivado);

            // ClearTable returns the number of deleted rows, here all three.
            Assert.Equal(3, await repository.ClearTable());
            Assert.Empty(await repository.Get());
            await db.CloseAsync();
        }

        [Fact]
        public void TranslationServiceLooksUpTheCurrentTexts()
        {
            // These static lists replace whatever the app loaded, so the lookups below see only
            // these entries.
            TranslationService.Resources = new List<AppResources> { new AppResources { Name = "HomeTitle", Value = "Collections" } };
            TranslationService.ResourcesENList = new List<AppResourcesEN> { new AppResourcesEN { Name = "HomeTitle", Value = "Home" } };
            var translation = new TranslationService();

            Assert.Equal("Collections", translation["HomeTitle"]);
            // A missing key gives an empty string.
            Assert.Equal(string.Empty, translation["Missing"]);
            Assert.Equal("Home", TranslationService.GetValueFromAllCultures("HomeTitle", "Home"));
            Assert.Equal(string.Empty, TranslationService.GetValueFromAllCultures("HomeTitle", "Other"));
        }
    }
}
