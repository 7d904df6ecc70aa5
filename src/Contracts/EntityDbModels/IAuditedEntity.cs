/*
 * Marks entities that carry creation and last-modified timestamps.
 */
using System;

namespace Amazon.Fuel.Common.Contracts.EntityDbModels
{
    public interface IAuditedEntity
    {
        DateTime CreatedAt { get; set; }
        DateTime LastModifiedAt { get; set; }
    }
}
