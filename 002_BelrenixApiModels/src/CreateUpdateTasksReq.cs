/*
 * Batch request in which tasks to create and tasks to update both use TaskPost.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class CreateUpdateTasksReq
    {
        public List<TaskPost>? TasksToCreate { get; init; }
        public List<TaskPost>? TasksToUpdate { get; init; }
    }
}
