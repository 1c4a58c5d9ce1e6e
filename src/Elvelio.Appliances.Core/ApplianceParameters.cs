using Elvelio.Tools.Generics.Domain;
using Elvelio.Tools.Serialization;

namespace Elvelio.Appliances.Core;

/// <summary>
/// Base type of the parameters of an appliance, one subtype per appliance model.
/// </summary>
public abstract class ApplianceParameters : IEntity
{
   /// <summary>
   /// The identifier of the parameters.
   /// </summary>
   public required Guid Id { get; init; }

   /// <summary>
   /// The date and time the parameters were created.
   /// </summary>
   public required DateTime CreatedAt { get; init; }

   /// <summary>
   /// The date and time the parameters were updated.
   /// </summary>
   public required DateTime UpdatedAt { get; init; }

   /// <summary>
   /// The appliance model the parameters belong to.
   /// </summary>
   public abstract ApplianceModelType Type { get; }

   /// <inheritdoc />
   public abstract ISerialization GetSerialization();
}
