/*
 * Runs the hospital domain once over in-memory repositories and prints each result. It seeds a
 * hospital and a parent > child > grandchild category chain. It then creates and updates a
 * department, a doctor, doctor and hospital info, and hospital-category links. The departments and
 * doctors managers share the hospitals and departments repositories. So the hospital must exist
 * before the department, and the department before the doctor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Hospital;
using QuaviNia.XTime.Hospital.Enum.Hospital;
using QuaviNia.XTime.Hospital.Hospital;
using QuaviNia.XTime.Site.Site;
using QuaviNia.XTime.Site.Site.Manager;

var hospitalsRepository = new HospitalsRepository();
var departmentsRepository = new DepartmentsRepository();
var categoriesRepository = new CategoriesRepository();
var hospitalCategoriesRepository = new HospitalCategoriesRepository();
var departmentsManager = new DepartmentsManager(new ChannelsRepository(), hospitalsRepository, departmentsRepository);
var doctorsManager = new DoctorsManager(hospitalsRepository, new DoctorsRepository(), departmentsRepository);
var doctorInfosManager = new DoctorInfosManager(new DoctorInfosRepository());
var hospitalInfosManager = new HospitalInfosManager(new HospitalInfosRepository());
var hospitalCategoriesManager = new HospitalCategoriesManager(hospitalCategoriesRepository, new CategoriesManager(categoriesRepository));

// Inserted straight into the repository, since the managers below only take its id.
var hospital = await hospitalsRepository.InsertAsync(new Hospitals(Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid())).ConfigureAwait(false);
var parent = await categoriesRepository.InsertAsync(new Categories(Guid.NewGuid(), null)).ConfigureAwait(false);
var child = await categoriesRepository.InsertAsync(new Categories(Guid.NewGuid(), parent.Id)).ConfigureAwait(false);
var grandchild = await categoriesRepository.InsertAsync(new Categories(Guid.NewGuid(), child.Id)).ConfigureAwait(false);
Console.WriteLine($"hospital {hospital.Id}; categories {parent.Id} > {child.Id} > {grandchild.Id}");

// ManagerTests expects a BusinessException here if the hospital id is empty or not stored.
var department = await departmentsManager.CreateAsync("Cardiology", "heart.png", hospital.Id, "Heart", Status.Enabled, 1).ConfigureAwait(false);
Console.WriteLine($"department {department.Id} {department.Name} in hospital {department.HospitalId}");
department = await departmentsManager.UpdateAsync(department.Id, "Pediatrics", "child.png", "Children", Status.Disabled, 2).ConfigureAwait(false);
Console.WriteLine($"department {department.Id} {department.Name} {department.Icon} {department.Status} {department.Sort}");

// No user yet; ManagerTests expects the site and channel ids printed below to be copied from the
// hospital.
var doctor = await doctorsManager.CreateAsync(hospital.Id, "Li Ming", "D001", null, PositionalTitle.Assistant, department.Id, AppointmentType.Branch, "li.png", EducationType.Junior, "", "138", DoctorStatus.Added, 1).ConfigureAwait(false);
Console.WriteLine($"doctor {doctor.Id} {doctor.Name} {doctor.Code} site {doctor.SiteId} channel {doctor.ChannelId} department {doctor.DepartmentId}");
// The doctor keeps its own code D001, which ManagerTests expects to pass, and a fresh user id is
// attached.
doctor = await doctorsManager.UpdateAsync(doctor.Id, hospital.Id, "Li Hua", "D001", Guid.NewGuid(), PositionalTitle.Assistant, department.Id, AppointmentType.Branch, "li.png", EducationType.Junior, "", "139", DoctorStatus.Added, 2).ConfigureAwait(false);
Console.WriteLine($"doctor {doctor.Id} {doctor.Name} {doctor.Code} user {doctor.UserId} {doctor.Mobile}");
try
{
    // A second doctor claiming the held code D001 is expected to be refused with
    // ArgumentException.
    await doctorsManager.CreateAsync(hospital.Id, "Wang Fang", "D001", null, PositionalTitle.Assistant, department.Id, AppointmentType.Branch, "wang.png", EducationType.Junior, "", "137", DoctorStatus.Added, 3).ConfigureAwait(false);
}
catch (ArgumentException ex)
{
    Console.WriteLine($"another D001 rejected: {ex.Message}");
}

// Saved twice for the same doctor; ManagerTests expects one record that holds the later content
// and config.
await doctorInfosManager.UpdateAsync(doctor.Id, "10 years", "{}").ConfigureAwait(false);
var doctorInfo = await doctorInfosManager.UpdateAsync(doctor.Id, "11 years", "{\"show\":true}").ConfigureAwait(false);
Console.WriteLine($"doctor info {doctorInfo.Id} of doctor {doctorInfo.DoctorId}: {doctorInfo.Content} {doctorInfo.Config}");

await hospitalInfosManager.UpdateAsync(hospital.Id, "Founded 1950", "{}").ConfigureAwait(false);
var hospitalInfo = await hospitalInfosManager.UpdateAsync(hospital.Id, "Founded 1952", "{\"show\":true}").ConfigureAwait(false);
Console.WriteLine($"hospital info {hospitalInfo.Id} of hospital {hospitalInfo.HospitalId}: {hospitalInfo.Content} {hospitalInfo.Config}");

// Linking only grandchild is expected to link child and parent too, each once.
var links = await hospitalCategoriesManager.CreateAsync(hospital.Id, new List<Guid> { grandchild.Id }).ConfigureAwait(false);
Console.WriteLine($"categories: {string.Join(", ", links.Select(x => x.CategoryId))}");
// ManagerTests expects the earlier links to be removed, so the read-back below should show only
// parent's link.
await hospitalCategoriesManager.UpdateAsync(hospital.Id, new List<Guid> { parent.Id }).ConfigureAwait(false);
links = await hospitalCategoriesRepository.GetListAsync(x => x.HospitalId == hospital.Id).ConfigureAwait(false);
Console.WriteLine($"categories now: {string.Join(", ", links.Select(x => x.CategoryId))}");
