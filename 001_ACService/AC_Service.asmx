<%@ WebService Language="C#" Class="AC_Service.AC_Service" %>
