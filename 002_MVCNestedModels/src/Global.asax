<%@ Application Inherits="MVCNestedModels.MvcApplication" %>
