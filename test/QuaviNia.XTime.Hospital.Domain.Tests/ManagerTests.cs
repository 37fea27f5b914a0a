/*
 * Unit tests that run the domain managers over in-memory repositories and check what they store or
 * throw. xUnit builds a new instance for each test, so each test starts with empty repositories
 * holding only _hospital. The departments and doctors managers share _hospitalsRepository and
 * _departmentsRepository, so a department made through one is found by the other. The category
 * tests share _categoriesRepository with the CategoriesManager inside _hospitalCategoriesManager,
 * so categories inserted directly are seen by the link logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using Xunit;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Hospital.Enum.Hospital;
using QuaviNia.XTime.Hospital.Hospital;
using QuaviNia.XTime.Site.Site;
using QuaviNia.XTime.Site.Site.Manager;

namespace QuaviNia.XTime.Hospital.Tests
{
    public class ManagerTests
    {
        private readonly Hospitals _hospital = new Hospitals(Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
        private readonly HospitalsRepository _hospitalsRepository = new HospitalsRepository();
        private readonly DepartmentsRepository _departmentsRepository = new DepartmentsRepository();
        private readonly CategoriesRepository _categoriesRepository = new CategoriesRepository();
        private readonly HospitalCategoriesRepository _hospitalCategoriesRepository = new HospitalCategoriesRepository();
        private readonly DepartmentsManager _departmentsManager;
        private readonly DoctorsManager _doctorsManager;
        private readonly HospitalCategoriesManager _hospitalCategoriesManager;

        public ManagerTests()
        {
            // A constructor cannot await, so Wait blocks until the hospital is stored; creating a
            // department needs an existing hospital id.
            _hospitalsRepository.InsertAsync(_hospital).Wait();
            _departmentsManager = new DepartmentsManager(new ChannelsRepository(), _hospitalsRepository, _departmentsRepository);
            _doctorsManager = new DoctorsManager(_hospitalsRepository, new DoctorsRepository(), _departmentsRepository);
            _hospitalCategoriesManager = new HospitalCategoriesManager(_hospitalCategoriesRepository, new CategoriesManager(_categoriesRepository));
        }

        private Task<Departments> CreateDepartmentAsync(Guid hospitalId)
        {
            return _departmentsManager.CreateAsync("a", "i", hospitalId, "s", Status.Enabled, 1);
        }

        private Task<Doctors> CreateDoctorAsync(string code, Guid? userId, Guid departmentId)
        {
            // Always under _hospital with fixed profile values, so only the code, user and
            // department vary between tests.
            return _doctorsManager.CreateAsync(_hospital.Id, "a", code, userId, PositionalTitle.Assistant, departmentId, AppointmentType.Branch, "v", EducationType.Junior, "s", "m", DoctorStatus.Added, 1);
        }

        private Task<Doctors> UpdateDoctorAsync(Guid id, string code, Guid departmentId)
        {
            // Differs from create in name "b", mobile "m2" and sort 2, which the update test reads
            // back; userId is null.
            return _doctorsManager.UpdateAsync(id, _hospital.Id, "b", code, null, PositionalTitle.Assistant, departmentId, AppointmentType.Branch, "v", EducationType.Junior, "s", "m2", DoctorStatus.Added, 2);
        }

        [Fact]
        public async Task CreateDepartment_UnderExistingHospital_ElseRejects()
        {
            var department = await CreateDepartmentAsync(_hospital.Id);

            Assert.Equal(_hospital.Id, (await _departmentsRepository.GetAsync(department.Id)).HospitalId);
            // Both the empty Guid and an unknown hospital id must be refused with
            // BusinessException.
            await Assert.ThrowsAsync<BusinessException>(() => CreateDepartmentAsync(Guid.Empty));
            await Assert.ThrowsAsync<BusinessException>(() => CreateDepartmentAsync(Guid.NewGuid()));
            // Single proves that neither refused call left a department behind.
            Assert.Single(await _departmentsRepository.GetListAsync(x => true));
        }

        [Fact]
        public async Task UpdateDepartment_ChangesFields_AndRejectsUnknownId()
        {
            var department = await CreateDepartmentAsync(_hospital.Id);

            await _departmentsManager.UpdateAsync(department.Id, "b", "j", "t", Status.Disabled, 2);

            var stored = await _departmentsRepository.GetAsync(department.Id);
            // Tuples compare field by field, so one assertion covers every changed field.
            Assert.Equal(("b", "j", "t", Status.Disabled, 2), (stored.Name, stored.Icon, stored.Synopsis, stored.Status, stored.Sort));
            // An id with no stored department must throw rather than create one.
            await Assert.ThrowsAsync<BusinessException>(() => _departmentsManager.UpdateAsync(Guid.NewGuid(), "b", "j", "t", Status.Disabled, 2));
        }

        [Fact]
        public async Task CreateDoctor_TakesHospitalAndDepartment()
        {
            var department = await CreateDepartmentAsync(_hospital.Id);

            var doctor = await CreateDoctorAsync("D001", null, department.Id);

            // SiteId and ChannelId are not constructor arguments, so matching them shows the
            // manager copied them from the stored hospital.
            Assert.Equal((_hospital.Id, _hospital.SiteId, _hospital.ChannelId, department.Id), (doctor.HospitalId, doctor.SiteId, doctor.ChannelId, doctor.DepartmentId));
            Assert.Null(doctor.UserId);
        }

        [Fact]
        public async Task CreateDoctor_RejectsHeldCode_UnknownDepartment_AndEmptyUser()
        {
            var department = await CreateDepartmentAsync(_hospital.Id);
            await CreateDoctorAsync("D001", null, department.Id);

            // A held code gives ArgumentException, a different type from the BusinessException
            // used for bad ids.
            await Assert.ThrowsAsync<ArgumentException>(() => CreateDoctorAsync("D001", null, department.Id));
            // The message is compared exactly, so it must be the bare parameter name.
            Assert.Equal("departmentId", (await Assert.ThrowsAsync<BusinessException>(() => CreateDoctorAsync("D002", null, Guid.NewGuid()))).Message);
            // A null userId was accepted above, but Guid.Empty is refused.
            Assert.Equal("userId", (await Assert.ThrowsAsync<BusinessException>(() => CreateDoctorAsync("D003", Guid.Empty, department.Id))).Message);
        }

        [Fact]
        public async Task UpdateDoctor_KeepsOwnCode_AndRejectsAnothersCode()
        {
            var department = await CreateDepartmentAsync(_hospital.Id);
            var doctor = await CreateDoctorAsync("D001", null, department.Id);
            await CreateDoctorAsync("D002", null, department.Id);

            // Keeping its own code D001 must pass, so the uniqueness check has to skip the doctor
            // being updated.
            var updated = await UpdateDoctorAsync(doctor.Id, "D001", department.Id);

            Assert.Equal(("b", "D001", "m2"), (updated.Name, updated.Code, updated.Mobile));
            // Taking D002, which the second doctor holds, must fail.
            await Assert.ThrowsAsync<ArgumentException>(() => UpdateDoctorAsync(doctor.Id, "D002", department.Id));
        }

        [Fact]
        public async Task SaveDoctorInfo_CreatesThenChangesTheOne()
        {
            // This test uses its own repository, so only its records are counted.
            var repository = new DoctorInfosRepository();
            var manager = new DoctorInfosManager(repository);
            var doctorId = Guid.NewGuid();

            await manager.UpdateAsync(doctorId, "a", "x");
            await manager.UpdateAsync(doctorId, "b", "y");

            // Two saves for one doctor leave one record with the later values: the first call
            // creates it and the second overwrites it.
            var info = Assert.Single(await repository.GetListAsync(x => true));
            Assert.Equal((doctorId, "b", "y"), (info.DoctorId, info.Content, info.Config));
        }

        [Fact]
        public async Task SaveHospitalInfo_CreatesThenChangesTheOne()
        {
            var repository = new HospitalInfosRepository();
            var manager = new HospitalInfosManager(repository);

            await manager.UpdateAsync(_hospital.Id, "a", "x");
            await manager.UpdateAsync(_hospital.Id, "b", "y");

            // As with doctor info, there is one record per hospital, holding the last values.
            var info = Assert.Single(await repository.GetListAsync(x => true));
            Assert.Equal((_hospital.Id, "b", "y"), (info.HospitalId, info.Content, info.Config));
        }

        [Fact]
        public async Task LinkCategories_AddsEachChosenAndAncestorOnce_AndNothingForEmptyList()
        {
            var parent = await _categoriesRepository.InsertAsync(new Categories(Guid.NewGuid(), null));
            var child = await _categoriesRepository.InsertAsync(new Categories(Guid.NewGuid(), parent.Id));
            var grandchild = await _categoriesRepository.InsertAsync(new Categories(Guid.NewGuid(), child.Id));

            // An empty list links nothing and returns an empty list.
            Assert.Empty(await _hospitalCategoriesManager.CreateAsync(_hospital.Id, new List<Guid>()));
            // Grandchild climbs to child and parent, and child is already collected, giving three
            // links. Both sides are sorted and compared as sequences, so a duplicate link would
            // fail.
            await _hospitalCategoriesManager.CreateAsync(_hospital.Id, new List<Guid> { grandchild.Id, child.Id });

            var links = await _hospitalCategoriesRepository.GetListAsync(x => x.HospitalId == _hospital.Id);
            Assert.Equal(new[] { parent.Id, child.Id, grandchild.Id }.OrderBy(x => x), links.Select(x => x.CategoryId).OrderBy(x => x));
        }

        [Fact]
        public async Task ReplaceCategories_RemovesOldLinks()
        {
            var first = await _categoriesRepository.InsertAsync(new Categories(Guid.NewGuid(), null));
            var second = await _categoriesRepository.InsertAsync(new Categories(Guid.NewGuid(), null));
            await _hospitalCategoriesManager.CreateAsync(_hospital.Id, new List<Guid> { first.Id });

            // Update must drop the first link rather than add to it.
            await _hospitalCategoriesManager.UpdateAsync(_hospital.Id, new List<Guid> { second.Id });

            var link = Assert.Single(await _hospitalCategoriesRepository.GetListAsync(x => x.HospitalId == _hospital.Id));
            Assert.Equal(second.Id, link.CategoryId);
        }
    }
}
