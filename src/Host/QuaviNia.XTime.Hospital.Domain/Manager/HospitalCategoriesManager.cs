/*
 * Maintains the links between a hospital and its categories. CreateAsync expands the requested
 * category ids through CategoriesManager.GetCategoryParents and inserts one link for each returned
 * category. UpdateAsync deletes every existing link for the hospital and then calls CreateAsync,
 * so the stored set is replaced, not merged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Hospital.Hospital;
using QuaviNia.XTime.Site.Site.Manager;

namespace QuaviNia.XTime.Hospital
{
    public class HospitalCategoriesManager : DomainService
    {
        private readonly IHospitalCategoriesRepository _hospitalCategoriesRepository;
        private readonly CategoriesManager _categoriesManager;

        public HospitalCategoriesManager(
            IHospitalCategoriesRepository hospitalCategoriesRepository,
            CategoriesManager categoriesManager
        )
        {
            _hospitalCategoriesRepository = hospitalCategoriesRepository;
            _categoriesManager = categoriesManager;
        }

        public async Task<List<HospitalCategories>> CreateAsync(
          Guid hospitalId, List<Guid> categoryIdList)
        {
            var hospitalCategories = new List<HospitalCategories>();
            // An empty list returns an empty result without calling the category manager or the
            // repository; under UpdateAsync this leaves the hospital with no links. A null list
            // throws from Any().
            if (!categoryIdList.Any())
            {
                return hospitalCategories;
            }

            // The links are built from what GetCategoryParents returns, not directly from the ids
            // passed in.
            var categories = await _categoriesManager.GetCategoryParents(categoryIdList).ConfigureAwait(false);
            foreach (var category in categories)
            {
                hospitalCategories.Add(new HospitalCategories(hospitalId, category.Id));
            }

            await _hospitalCategoriesRepository.InsertManyAsync(hospitalCategories).ConfigureAwait(false);

            return hospitalCategories;
        }


        public virtual async Task<List<HospitalCategories>> UpdateAsync(
              Guid hospitalId, List<Guid> categoryIdList)
        {
            // Deletes first, so the new set replaces the old one instead of adding to it.
            await _hospitalCategoriesRepository.DeleteAsync(x => x.HospitalId == hospitalId).ConfigureAwait(false);

            return await CreateAsync(hospitalId, categoryIdList).ConfigureAwait(false);
        }
    }
}
