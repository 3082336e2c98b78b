/*
 * Defines the fixed strings that fill the code field of an API error response. They are grouped by
 * area, from validation and auth through database, storage, security and business rules to schema
 * mutation. Every value is its constant's name in upper snake case, so the name alone tells the
 * exact text a client receives. Because they are const, each value is copied into referencing
 * assemblies at build time. A changed value reaches callers only after they are rebuilt, and it
 * changes what clients match on.
 */
namespace fenritor.Models;

/// <summary>
/// Canonical <c>ApiErrorResponse.code</c> values. Each product keeps a thin pass-through class over
/// these and extends it with its own codes (schema, connection strings, assets, …) — those stay there
/// per <c>docs/API-CONVENTIONS.md</c> (Do-NOT-move).
/// </summary>
public static class ApiErrorCodes
{
    // Validation
    public const string ValidationError = "VALIDATION_ERROR";
    /// <summary>
    /// InvalidInput is a separate string from ValidationError; a client matching one code does not
    /// match the other, so pick the one the receiving side checks for.
    /// </summary>
    public const string InvalidInput = "INVALID_INPUT";
    public const string RequiredField = "REQUIRED_FIELD";
    public const string InvalidFormat = "INVALID_FORMAT";
    public const string OutOfRange = "OUT_OF_RANGE";

    // Authentication & authorization
    public const string Unauthorized = "UNAUTHORIZED";
    /// <summary>
    /// Forbidden and InsufficientPermissions are distinct values, as are Unauthorized, InvalidToken
    /// and ExpiredToken; each must be chosen on purpose since nothing maps one to another.
    /// </summary>
    public const string Forbidden = "FORBIDDEN";
    public const string InvalidToken = "INVALID_TOKEN";
    public const string ExpiredToken = "EXPIRED_TOKEN";
    public const string InsufficientPermissions = "INSUFFICIENT_PERMISSIONS";

    // Resource
    public const string NotFound = "NOT_FOUND";
    public const string AlreadyExists = "ALREADY_EXISTS";
    public const string Conflict = "CONFLICT";

    // Server / dependency
    public const string InternalServerError = "INTERNAL_SERVER_ERROR";
    public const string ServiceUnavailable = "SERVICE_UNAVAILABLE";
    public const string BadGateway = "BAD_GATEWAY";
    public const string GatewayTimeout = "GATEWAY_TIMEOUT";

    // Rate limiting
    public const string RateLimitExceeded = "RATE_LIMIT_EXCEEDED";
    /// <summary>
    /// TooManyRequests and RateLimitExceeded are distinct strings with no link between them in this
    /// class.
    /// </summary>
    public const string TooManyRequests = "TOO_MANY_REQUESTS";

    // Database
    public const string DatabaseError = "DATABASE_ERROR";
    public const string ConnectionFailed = "CONNECTION_FAILED";
    public const string QueryError = "QUERY_ERROR";
    public const string ConstraintViolation = "CONSTRAINT_VIOLATION";

    // Storage / files
    public const string StorageError = "STORAGE_ERROR";
    public const string FileTooLarge = "FILE_TOO_LARGE";
    public const string StorageQuotaExceeded = "STORAGE_QUOTA_EXCEEDED";
    public const string InvalidFileType = "INVALID_FILE_TYPE";
    public const string FileUploadFailed = "FILE_UPLOAD_FAILED";
    public const string UploadIncomplete = "UPLOAD_INCOMPLETE";

    // Security
    public const string SecurityError = "SECURITY_ERROR";
    public const string SqlInjectionAttempt = "SQL_INJECTION_ATTEMPT";
    public const string XssAttempt = "XSS_ATTEMPT";
    public const string DangerousFile = "DANGEROUS_FILE";
    public const string MaliciousContent = "MALICIOUS_CONTENT";

    // Business
    public const string BusinessRuleViolation = "BUSINESS_RULE_VIOLATION";
    public const string InvalidOperation = "INVALID_OPERATION";
    public const string NotImplemented = "NOT_IMPLEMENTED";

    // Schema-mutation domain (un-data schema-mutation endpoints: field add/edit/delete, etc.)
    public const string CircularReference = "CIRCULAR_REFERENCE";
    public const string FieldTypeMismatch = "FIELD_TYPE_MISMATCH";
    public const string ReferenceCollectionNotFound = "REFERENCE_COLLECTION_NOT_FOUND";
    public const string ReferenceFieldNotFound = "REFERENCE_FIELD_NOT_FOUND";
    public const string CannotChangeFieldNullability = "CANNOT_CHANGE_FIELD_NULLABILITY";
    public const string MaximumFieldsExceeded = "MAXIMUM_FIELDS_EXCEEDED";
    public const string InvalidFieldData = "INVALID_FIELD_DATA";
    /// <summary>
    /// The schema codes are more specific than the generic ones above: FieldAlreadyExists and
    /// CollectionAlreadyExists differ from AlreadyExists, so code matching the generic value will
    /// not see them.
    /// </summary>
    public const string FieldAlreadyExists = "FIELD_ALREADY_EXISTS";
    public const string CannotDeleteSystemField = "CANNOT_DELETE_SYSTEM_FIELD";
    public const string CannotModifySystemField = "CANNOT_MODIFY_SYSTEM_FIELD";
    public const string CollectionAlreadyExists = "COLLECTION_ALREADY_EXISTS";
    public const string AutoCreateDisabled = "AUTO_CREATE_DISABLED";
}
