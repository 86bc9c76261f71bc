<%@ WebService Language="C#" Class="JalbeViaPDS.JalbeViaPDS" %>
