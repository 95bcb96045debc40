namespace Selretec.Rest.Interface
{
    // Markers of the platform DTOs; no member is read through them.
    public interface IAgent { }

    public interface IOnlineAgent { }

    public interface IUser { }

    public interface IOnlineUser { }

    public interface ITenantDetails { }

    public interface ITenantInstrument { }

    public interface ITenantConnectionString { }

    public interface ITenantTierVersion { }
}
